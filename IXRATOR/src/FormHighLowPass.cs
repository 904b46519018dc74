using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormHighLowPass : FormBaseCtrlDlg
    {
        DataHighLowPass pass;
        bool Is48;
        bool IsHighPass;

        public FormHighLowPass(CModule module)
            : base(module)
        {
            // IsHighPass and Is48 are read once here. Init and UpdateUIFromCoreData reuse these
            // copies rather than reading pass again.
            pass = (DataHighLowPass)this.Module.CoreData;
            this.IsHighPass = pass.IsHighPass;
            this.Is48 = pass.Is48;

            InitializeComponent();
            Init();

            this.UpdateUIForPrivilege();
        }

        private void Init()
        {
            // While FireByCode is true, the change handlers return early, so filling the editors
            // does not write values back to the module.
            this.FireByCode = true;

            UtilUI.SetFreqValue(this.spinFreq, this.pass.Cutoff_Frequency);
            // Is48 selects which slope list fills the combo. The editor disables typing, so the
            // slope text set below has to match an entry in that list.
            if (this.Is48)
            {
                for (int i = 0; i < EnumDesc.EnumDescPass48FilterType.Length; i++)
                {
                    this.comboFilterSlope.Properties.Items.Add(EnumDesc.EnumDescPass48FilterType[i]);
                }
            }
            else
            {
                for (int i = 0; i < EnumDesc.EnumDescPass24FilterType.Length; i++)
                {
                    this.comboFilterSlope.Properties.Items.Add(EnumDesc.EnumDescPass24FilterType[i]);
                }
            }

            // The combo is filled before its text is set, so the stored slope can be matched to an
            // item.
            this.comboFilterSlope.Text = pass.Filter_Type_Slope;
            this.checkBypass.Checked = pass.Bypass;

            // The graph's mode flags are set before SetGraphPara so the curve is built for the
            // right filter kind.
            graphControl.IsHighPass = IsHighPass;
            graphControl.Is48 = Is48;
            graphControl.SetGraphPara(Decimal.ToDouble(pass.Cutoff_Frequency), pass.Filter_Type_Slope);
            graphControl.Bypass(pass.Bypass);

            this.FireByCode = false;

            if (IsHighPass) this.Text = "High Pass Filter";
            else this.Text = "Low Pass Filter";
        }

        public override void UpdateUIFromCoreData()
        {
            this.FireByCode = true;

            UtilUI.SetFreqValue(this.spinFreq, this.pass.Cutoff_Frequency);
            this.comboFilterSlope.Text = pass.Filter_Type_Slope;
            this.checkBypass.Checked = pass.Bypass;

            graphControl.IsHighPass = IsHighPass;
            graphControl.Is48 = Is48;
            graphControl.SetGraphPara(Decimal.ToDouble(pass.Cutoff_Frequency), pass.Filter_Type_Slope);
            graphControl.Bypass(pass.Bypass);
            graphControl.Invalidate();

            this.FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(Object sender, EventArgs args)
        {
            FireByCode = true;

            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;

            // These names must match the ones passed to SetPropertyValueImmediately in the
            // handlers below.
            if (pd.Name == "Cutoff Frequency")
            {
                UtilUI.SetFreqValue(this.spinFreq, pass.Cutoff_Frequency);
                graphControl.SetGraphPara(Decimal.ToDouble(pass.Cutoff_Frequency), pass.Filter_Type_Slope);
                graphControl.Refresh();
            }
            else if (pd.Name == "Filter Type/Slope")
            {
                this.comboFilterSlope.Text = pass.Filter_Type_Slope;
                graphControl.SetGraphPara(Decimal.ToDouble(pass.Cutoff_Frequency), pass.Filter_Type_Slope);
                graphControl.Refresh();
            }
            else if (pd.Name == "Bypass")
            {
                this.checkBypass.Checked = pass.Bypass;
                graphControl.Bypass(pass.Bypass);
                graphControl.Refresh();
            }

            FireByCode = false;
        }

        private void comboFilterSlope_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            DevExpress.XtraEditors.ComboBoxEdit t = (DevExpress.XtraEditors.ComboBoxEdit)sender;
            string value = t.Text;
            pass.Filter_Type_Slope = value;
            Module.SetPropertyValueImmediately("Filter Type/Slope", value);

            graphControl.SetGraphPara(Decimal.ToDouble(pass.Cutoff_Frequency), pass.Filter_Type_Slope);
            graphControl.Refresh();
        }

        private void spinFreq_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            DevExpress.XtraEditors.SpinEdit t = (DevExpress.XtraEditors.SpinEdit)sender;
            // Rounds to two decimals (1000.456 becomes 1000.46) and writes the result back, so the
            // spinner, the core data and the module all hold the same value.
            decimal value = Math.Round(t.Value, 2);
            UtilUI.SetFreqValue(t, value);
            pass.Cutoff_Frequency = value;
            Module.SetPropertyValueImmediately("Cutoff Frequency", value);

            graphControl.SetGraphPara(Decimal.ToDouble(pass.Cutoff_Frequency), pass.Filter_Type_Slope);
            graphControl.Refresh();
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            pass.Bypass = checkBypass.Checked;
            // Bypass goes to the module as the strings "YES" or "NO", not as a bool.
            Module.SetPropertyValueImmediately("Bypass", pass.Bypass ? "YES" : "NO");

            graphControl.Bypass(pass.Bypass);
            graphControl.Refresh();
        }

        private void graphControl_HighLowPassPropertyChanged(object sender, ControlHighLowPass.HighLowPassEventArgs e)
        {
            if (e.Event == ControlHighLowPass.HighLowPassEvent.CenterFreqChanged)
            {
                // A move that leaves the frequency unchanged is skipped.
                if (e.CenterFreq != Decimal.ToDouble(pass.Cutoff_Frequency))
                {
                    // During a drag, only the local data and the spinner are updated. FireByCode
                    // keeps spinFreq_EditValueChanged from writing to the module on every step.
                    this.FireByCode = true;

                    pass.Cutoff_Frequency = (decimal)e.CenterFreq;
                    UtilUI.SetFreqValue(this.spinFreq, pass.Cutoff_Frequency);

                    this.FireByCode = false;
                }
            }
            else if (e.Event == ControlHighLowPass.HighLowPassEvent.MovingEnded)
            {
                // The module is written once, when the drag ends, with the last frequency the drag
                // produced.
                Module.SetPropertyValueImmediately("Cutoff Frequency", pass.Cutoff_Frequency);
            }
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            this.comboFilterSlope.ReadOnly = readOnly;
            this.spinFreq.ReadOnly = readOnly;
            this.checkBypass.ReadOnly = readOnly;

            // The graph is edited by dragging and has no read-only mode, so it is disabled
            // instead.
            graphControl.Enabled = !readOnly;
        }
    }
}
