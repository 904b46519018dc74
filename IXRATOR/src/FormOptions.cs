using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using RENRITIA.Utils;
using DevExpress.XtraTab;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormOptions : DevExpress.XtraEditors.XtraForm
    {
        public bool ToolbarCustomChanged = false;
        public bool LogChanged = false;
        public bool ActiveNICChanged = false;

        /// <summary>
        /// Options is the live instance and OptionsNew a clone; edits touch only the clone until OK
        /// replaces the current options.
        /// </summary>
        public COptions Options = COptions.Current;
        public COptions OptionsNew = COptions.Current.Clone();
        public bool DisplayChanged = false;
        private bool m_IsUpdating = false;

        public FormOptions()
        {
            InitializeComponent();

            UpdateUI();

            treeOption.ExpandAll();
        }

        private void UpdateUI()
        {
            tabOptions.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

            // Setting the check boxes raises CheckedChanged; this flag makes those handlers skip,
            // so filling the UI does not mark anything as changed.
            m_IsUpdating = true;

            if (Options.UseDefaultNIC)
            {
                labelName.Text = "";
                labelIP.Text = "";
            }
            else
            {
                labelName.Text = Options.ActiveNICName;
                labelIP.Text = Util.GetNICIPStr(Options.ActiveNICName);
            }

            checkEnableToolbarCustomization.Checked = Options.EnableToolbarCustomization;
            checkLog.Checked = Options.LogOn;
            checkPortsAlignTopLeft.Checked = Options.PortsAlignTopLeft;
            checkEnableLineHeader.Checked = Options.EnableLineHeader;

            m_IsUpdating = false;
        }

        private void FormOptions_Load(object sender, EventArgs e)
        {
        }

        private void treeOption_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Pages are picked by the node's display text, so these strings must match the node
            // captions added in the designer.
            if (e.Node.GetDisplayText(0) == "General")
                tabOptions.SelectedTabPage = pageGeneral;
            else if (e.Node.GetDisplayText(0) == "Network")
                tabOptions.SelectedTabPage = pageNetwork;
            else if (e.Node.GetDisplayText(0) == "Display")
                tabOptions.SelectedTabPage = pageDisplay;
        }

        private void btnSelectNIC_Click(object sender, EventArgs e)
        {
            FormSelectNIC dlg = new FormSelectNIC(OptionsNew.UseDefaultNIC, OptionsNew.ActiveNICName);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                OptionsNew.UseDefaultNIC = dlg.UseDefaultNIC;
                if (OptionsNew.UseDefaultNIC)
                {
                    // With the default NIC chosen the name is cleared, so a later switch back to a
                    // named NIC is compared against an empty name.
                    OptionsNew.ActiveNICName = "";
                    labelName.Text = "";
                    labelIP.Text = "";
                }
                else
                {
                    OptionsNew.ActiveNICName = dlg.SelectedNIC.Name;
                    labelName.Text = dlg.SelectedNIC.Name;
                    labelIP.Text = dlg.SelectedNIC.IP;
                }

                UpdateOKBtnState();
            }
            dlg.Dispose();
        }

        private void UpdateOKBtnState()
        {
            ToolbarCustomChanged = OptionsNew.EnableToolbarCustomization == Options.EnableToolbarCustomization ? false : true;
            LogChanged = OptionsNew.LogOn == Options.LogOn ? false : true;

            // Moving to the default NIC, or to a named NIC from either state, counts as a change;
            // a named NIC with an empty name counts as none.
            if (OptionsNew.UseDefaultNIC && (!Options.UseDefaultNIC))
                ActiveNICChanged = true;
            else if (!OptionsNew.UseDefaultNIC && (!string.IsNullOrEmpty(OptionsNew.ActiveNICName)))
            {
                if (!Options.UseDefaultNIC)
                    ActiveNICChanged = true;
                else if (Options.UseDefaultNIC && OptionsNew.ActiveNICName != Options.ActiveNICName)
                    ActiveNICChanged = true;
            }
            else
                ActiveNICChanged = false;

            // DisplayChanged is only ever set to true here, so after a display box is toggled back
            // it stays true and OK stays enabled.
            if (OptionsNew.PortsAlignTopLeft != Options.PortsAlignTopLeft)
                DisplayChanged = true;
            if (OptionsNew.EnableLineHeader != Options.EnableLineHeader)
                DisplayChanged = true;

            // OK is enabled only when at least one setting differs from the live options.
            btnOK.Enabled = (ActiveNICChanged || LogChanged || ToolbarCustomChanged || DisplayChanged) ? true : false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The new options are made current and saved before PerformChanges runs, so restarted
            // services read the new NIC.
            COptions.Current = OptionsNew;
            AppCfg.SaveRunCfg();

            // The dialog is hidden first because a NIC change restarts the network service, which
            // can take a while.
            Hide();//Because ChangeNIC() need some time

            PerformChanges();

            FormMain.Instance.UpdateViewsFromOption(COptions.Current);

            Close();
        }

        private void PerformChanges()
        {
            if (ActiveNICChanged)
            {
                // The service is restarted only if it is already running; a stopped service picks
                // up the NIC when it is next started.
                if (NetService.Instance.Running)
                {
                    FormMain.Instance.StopService();
                    FormMain.Instance.StartService();
                }
            }

            if (ToolbarCustomChanged)
            {
                FormMain.Instance.barManager.AllowCustomization = OptionsNew.EnableToolbarCustomization;
            }

            if (LogChanged)
            {
                // Logging is started or stopped here, without waiting for a restart.
                if (OptionsNew.LogOn) Log.RunLogger();
                else Log.StopLogger();
            }
        }

        private void checkEnableToolbarCustomization_CheckedChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) return;
            OptionsNew.EnableToolbarCustomization = checkEnableToolbarCustomization.Checked;
            UpdateOKBtnState();
        }

        private void checkLog_CheckedChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) return;
            OptionsNew.LogOn = checkLog.Checked;
            UpdateOKBtnState();
        }

        private void checkPortsAlignTopLeft_CheckedChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) return;
            OptionsNew.PortsAlignTopLeft = checkPortsAlignTopLeft.Checked;
            UpdateOKBtnState();
        }

        private void checkLinkerHasExtendLine_CheckedChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) return;
            OptionsNew.EnableLineHeader = checkEnableLineHeader.Checked;
            UpdateOKBtnState();
        }
    }
}
