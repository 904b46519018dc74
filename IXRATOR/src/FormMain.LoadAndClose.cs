/*
 * Runs the main window's startup, shutdown and document-tab lifecycle. The constructor and the
 * Load and Shown handlers build the UI, scale fonts to the screen DPI and restore the saved
 * toolbar layout, then open a first blank design from a background thread. Closing one or all
 * design tabs goes through AskCloseDesign, which prompts to save, compiles and maps the answer to
 * a CloseViewResult. The DontAskWhenCloseDesign flag is shared between CloseAllDoc and
 * OnClosingDesign so that each document is asked about only once. The rest handles device-info
 * dialogs, running designs received from a device, inserting mode, menu commands and tab events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;

using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Docking;

using Node;
using RENRITIA.DrawLib;
using RENRITIA.Utils;
using RENRITIA.Interfaces;

namespace IXRATOR
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {

        #region Close & Save

        private int LastTimeRefreshPropertyGrid = 0;
        private bool AppearanceExpanded = false;

        // Return False if cancel clicked.

        private bool OnClosingDesign(XMdiTabPageDocument document)
        {
            // A missing document or control counts as a refusal, so the XDocumentClosing handler
            // cancels the close.
            if (document == null || document.Control == null) return false;
            CloseViewResult result;
            // CloseAllDoc sets this flag before it closes tabs itself, having already asked the
            // user, so this path skips a second prompt and goes on as Unknown.
            if (DontAskWhenCloseDesign)
                result = CloseViewResult.Unknown;
            else
            {
                ControlDesign control = document.Control as ControlDesign;
                result = AskCloseDesign(control.DesignView);
            }
            if (result != CloseViewResult.Cancel && result != CloseViewResult.Error)
            {
                // Before the tab goes, a neighbour is activated so focus does not land on nothing.
                // A tab at index 3 hands focus to index 2. The first tab hands focus to index 1,
                // and only when there is one.
                int index = m_TabbedMdiManager.Documents.IndexOf(document);
                if (index > 0)
                    m_TabbedMdiManager.Activate(m_TabbedMdiManager.Documents[index - 1]);
                else if (index == 0 && m_TabbedMdiManager.Documents.Count > 1)
                    m_TabbedMdiManager.Activate(m_TabbedMdiManager.Documents[1]);

                ControlDesign control2 = document.Control as ControlDesign;
                // The design view is told it is closing only after the save decision, and only
                // when the close will go ahead.
                control2.DesignView.OnClosing();
            }
            // Cancel and a failed save (Error) keep the tab open; No lets the close go ahead.
            return result != CloseViewResult.Cancel && result != CloseViewResult.Error;
        }

        /// <summary>
        /// With bButThis true, every tab except the active one is closed. The return value tells
        /// FormMain_FormClosing whether the window may shut down.
        /// </summary>
        private bool CloseAllDoc(bool bButThis = false)
        {
            // Raised for the whole loop so that any close request coming through OnClosingDesign
            // during this method does not prompt again. Both exits below lower it again.
            DontAskWhenCloseDesign = true;
            XMdiTabPageDocument focused = null;
            if (bButThis)
            {
                focused = ActiveDocument;
            }

            XMdiTabPageDocument doc;
            List<XMdiTabPageDocument> list = new List<XMdiTabPageDocument>();
            CloseViewResult result;
            for (int i = 0; i < m_TabbedMdiManager.Documents.Count; i++)
            {
                if (bButThis)
                {
                    if (m_TabbedMdiManager.Documents[i] != focused)
                    {
                        list.Add(m_TabbedMdiManager.Documents[i]);
                    }
                }
                else
                {
                    list.Add(m_TabbedMdiManager.Documents[i]);
                }
            }
            if (list.Count > 0)
            {
                // Tabs are visited from last to first over a snapshot list, so closing a tab does
                // not shift the ones still waiting to be visited.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    doc = list[i];
                    // Each document is asked here, one prompt per changed design, before it is
                    // closed.
                    result = AskCloseDesign(doc.diagram.DesignView);
                    switch (result)
                    {
                        case CloseViewResult.Unknown:
                        case CloseViewResult.UnChanged:
                        case CloseViewResult.OK:
                        case CloseViewResult.No:
                            m_TabbedMdiManager.Close(doc);
                            break;
                        // A failed save or a Cancel stops the loop at once and leaves that
                        // document open. Documents closed before it stay closed, and the caller
                        // treats the whole close as cancelled.
                        case CloseViewResult.Error:
                        case CloseViewResult.Cancel:
                            DontAskWhenCloseDesign = false;
                            return false;
                        // CloseViewResult values not listed above leave the document open and go
                        // on to the next one.
                        default:
                            break;
                    }
                }
            }
            DontAskWhenCloseDesign =  false;
            return true;
        }

        /// <summary>
        /// Earlier boolean form of AskCloseDesign. It returns false on Cancel, or when the Save As
        /// after a successful compile does not save. A compile failure saves nothing and still
        /// returns true.
        /// </summary>
        private bool AskCloseDesign_bak(ControlDesignView designView)
        {
            bool cancel = false;
            if (designView != null)
            {
                if (designView.IsDocumentChanged)
                {
                    // A design with a file path is saved in place. One without a path goes through
                    // Save As.
                    if (designView.FilePath != null)
                    {
                        string fileName = Path.GetFileName(designView.FilePath);
                        DialogResult ret = CMsgBox.ConfirmBoxWithCancel("Save changes to " + fileName + "?", "Save");
                        if (ret == DialogResult.Cancel)
                        {
                            cancel = true;
                        }
                        else if (ret == DialogResult.Yes)
                        {
                            CDesignCompile.CompileView(designView, false);
                            if (designView.CompileResult.State == CompileState.Success)
                                CDesignCompile.Save(designView);
                        }
                    }
                    else
                    {
                        DialogResult ret = CMsgBox.ConfirmBoxWithCancel("Save design " + designView.Caption + "?", "Save");
                        if (ret == DialogResult.Cancel)
                        {
                            cancel = true;
                        }
                        else if (ret == DialogResult.Yes)
                        {
                            CDesignCompile.CompileView(designView, false);
                            if (designView.CompileResult.State == CompileState.Success)
                                if(!CDesignCompile.SaveAsDesignToFile(designView))
                                {
                                    return false;
                                };
                        }
                    }
                }
            }
            return !cancel;
        }

        /// <summary>
        /// Maps the save prompt to a result. Unknown means the document was unchanged. If the user
        /// chose Yes but the compile failed, nothing is saved and the result is Error, so the tab
        /// stays open with its edits. UnChanged is returned only when there is no view.
        /// </summary>
        private CloseViewResult AskCloseDesign(ControlDesignView designView)
        {
            // Starts as Unknown, so a view that exists but has no changes returns Unknown without
            // any prompt.
            CloseViewResult retval = CloseViewResult.Unknown;
            if (designView != null)
            {
                if (designView.IsDocumentChanged)
                {
                    // A non-null FilePath means the design was saved or opened before, so the
                    // prompt names the file and the save goes back to that path.
                    if (designView.FilePath != null)
                    {
                        string fileName = Path.GetFileName(designView.FilePath);
                        DialogResult ret = CMsgBox.ConfirmBoxWithCancel("Save changes to " + fileName + "?", "Save");
                        if (ret == DialogResult.Cancel)
                        {
                            retval = CloseViewResult.Cancel;
                        }
                        else if (ret == DialogResult.Yes)
                        {
                            // Compiling comes before saving. Only a successful compile leads to a
                            // save, and a save that returns false turns into Error.
                            CDesignCompile.CompileView(designView, false);
                            if (designView.CompileResult.State == CompileState.Success)
                                retval = CDesignCompile.Save(designView) ? CloseViewResult.OK : CloseViewResult.Error;
                            else
                                retval = CloseViewResult.Error;
                        }
                        else
                        {
                            // Any answer other than Cancel or Yes, in practice No, discards the
                            // changes and lets the close go ahead.
                            retval = CloseViewResult.No;
                        }
                    }
                    else
                    {
                        // No file yet, so the prompt uses the view caption and saving opens a Save
                        // As. A Save As that returns false gives Error as well.
                        DialogResult ret = CMsgBox.ConfirmBoxWithCancel("Save design " + designView.Caption + "?", "Save");
                        if (ret == DialogResult.Cancel)
                        {
                            retval = CloseViewResult.Cancel;
                        }
                        else if (ret == DialogResult.Yes)
                        {
                            CDesignCompile.CompileView(designView, false);
                            if (designView.CompileResult.State == CompileState.Success)
                            {
                                retval = CDesignCompile.SaveAsDesignToFile(designView) ? CloseViewResult.OK : CloseViewResult.Error;
                            }
                            else
                                retval = CloseViewResult.Error;
                        }
                        else
                        {
                            retval = CloseViewResult.No;
                        }
                    }
                }
            }
            else
            {
                retval = CloseViewResult.UnChanged;
            }
            return retval;
        }
        #endregion

        /// <summary>
        /// Pushes changed options to the design view of each open tab. Each tab is expected to have
        /// a diagram with a DesignView, because neither is checked for null.
        /// </summary>
        public void UpdateViewsFromOption(COptions oCurrent)
        {
            XMdiTabPageDocument doc;
            List<XMdiTabPageDocument> list = new List<XMdiTabPageDocument>();
            ControlDesignView designView;

            for (int i = 0; i < m_TabbedMdiManager.Documents.Count; i++)
            {
                doc = m_TabbedMdiManager.Documents[i];
                designView = doc.diagram.DesignView;

                designView.UpdateViewFromOption(oCurrent);
            }
        }

        #region CDesignView

        /// <summary>
        /// May be called from a device communication thread. It marshals itself onto the UI thread
        /// and then fills either the firmware-update form or the device's info dialog.
        /// </summary>
        public void ShowDeviceInfo(CDeviceInfo devInfo)
        {
            // The delegate is created once and cached so that later cross-thread calls reuse it.
            if (ShowDeviceInfoFunc == null) ShowDeviceInfoFunc = ShowDeviceInfo;
            if (InvokeRequired)
                Invoke(ShowDeviceInfoFunc, new object[] { devInfo });
            else
            {
                // While the firmware update form is open, the versions go only to that form and no
                // info dialog is shown.
                if (m_FormUpdateFirmware != null)
                {
                    m_FormUpdateFirmware.UpdateDeviceInfo(devInfo.DeviceID, devInfo.FirmwareVersion, devInfo.AECVersion, devInfo.PPVersion,devInfo.FPGAVersion,devInfo.MCUVersion);
                    return;
                }
                if (!devInfo.Client.IsShowDeviceInfoDlg)
                    return;
                // True when the client already has a dialog. In that case the existing window is
                // refreshed and raised further down, not shown a second time.
                bool wasNull = devInfo.Client.DeviceInfoDlg != null;
                if (devInfo.Client.DeviceInfoDlg == null)
                {
                    devInfo.Client.DeviceInfoDlg = new FormDeviceInfo();
                }
                
                var form = devInfo.Client.DeviceInfoDlg;
                form.labelDeviceType.Text = devInfo.DeviceType.ToString();
                form.labelSN.Text = devInfo.DeviceSN;
                form.labelDeviceID.Text = devInfo.DeviceID;
                form.labelDeviceName.Text = devInfo.DeviceName;
                form.labelDeviceDesc.Text = devInfo.DeviceDesc;
                form.labelFirmwareVer.Text = devInfo.FirmwareVersion;
                form.labelPPVer.Text = devInfo.PPVersion;
                form.labelAECVer.Text = devInfo.AECVersion;
                form.labelFPGAVer.Text = devInfo.FPGAVersion;
                form.labelMCUVer.Text = devInfo.MCUVersion;
                form.labelMAC.Text = devInfo.DeviceMAC;
                form.labelInternalIP.Text = devInfo.InternalIP;
                form.labelMask.Text = devInfo.Mask;
                form.labelGateway.Text = devInfo.Gateway;
                form.labelIP.Text = devInfo.IP;
                form.labelCard.Text = devInfo.ExpansionCard;
                // The port line is rewritten only once the client has its port info. Until then
                // the label keeps its designer text or the text from an earlier call.
                if (devInfo.Client.PortInfoGot)
                {
                    // Four usage values count as DM801; every other usage is shown as GALRELOR.
                    bool dm801 = devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801 ||
                        devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801_ThirdParty ||
                        devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801_CommandString ||
                        devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801_ThirdPartyAndCommandString;
                    form.labelPort.Text =
                         "Device: " + (dm801 ? "DM801" : "GALRELOR") + "\r\n" +
                         "BaudRate: " + devInfo.Client.SerialPortBaudRate.ToString() + "\r\n" +
                         "Usage: " + EnumToString.ToString(devInfo.Client.SerialPortUsage);
                }
                if (wasNull)
                {
                    form.Activate();
                    form.BringToFront();
                }
                else
                {
                    // A newly created dialog gets its client and is shown owned by the main form,
                    // so it stays above the form and closes with it.
                    form.Client = devInfo.Client;
                    form.Show(this);
                }
            }
        }

        /// <summary>
        /// Opens a new tab in run mode for a design downloaded from a connected device. It returns
        /// null when there is no data, the version header does not parse or is not compatible, or
        /// loading throws.
        /// </summary>
        public ControlDesignView CreateRunningDesign(CClient client)
        {
            if (client.DesignData == null) return null;

            // The call is re-entered on the UI thread, and the created view is passed back through
            // Invoke's return value.
            if (InvokeRequired)
                return (ControlDesignView)Invoke(new CDelegate.delegateControlDesignView1Client(CreateRunningDesign), new object[] { client });
            else
            {
                try
                {
                    // The version header is parsed from offset 0 of the raw design data. A null
                    // result means the data is not a recognised design.
                    CDesignVersion dVer = CDesignLoad.ParseDesignVersion(client.DesignData, 0);
                    if (dVer != null)
                    {
                        if (!CCompatible.CheckDesignCompatible(dVer))
                        {
                            return null;
                        }
                        ;
                        // A device with no name is titled by its ID. For example, an empty
                        // DeviceName with DeviceID "A1" gives a tab titled "A1".
                        string title = string.IsNullOrEmpty(client.DeviceName) ? client.DeviceID : client.DeviceName;
                        ControlDesign control = CreateNewDesign(title, true);
                        ControlDesignView designView = control.DesignView;
                        SwitchSkinOfDesign(designView);
                        // The view and the client are linked both ways, so each can reach the
                        // other while the device is running.
                        designView.ConnetedClient = client;
                        client.DesignView = designView;
                        client.RunningMode = true;

                        // Run mode is entered before the design and presets are loaded into the
                        // view.
                        designView.ToRunMode();
                        CDesignLoad.LoadDesignWithPresetsFromNet(designView, client.DesignData, client.PresetData);
                        // Loading marks the document as changed, so the flag is cleared here.
                        // Otherwise closing a running design would ask to save it.
                        designView.IsDocumentChanged = false;

                        // designView.Doc is set by the XDocumentAdded handler when CreateNewDesign
                        // adds the tab.
                        m_TabbedMdiManager.Activate(designView.Doc);

                        return designView;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text is both logged and shown to the user, and null is
                    // returned.
                    Log.Error("Error loading design data: " + ex.ToString());
                    CMsgBox.MsgBoxErr(ex.ToString(), "Error loading design data");
                }
                return null;
            }
        }

        #endregion

        #region Inserting
        private void EnterInsertingMode(Object moduleType)
        {
            EnterInsertingMode(moduleType, null);
        }

        /// <summary>
        /// Arms the active view so that its next click places a module of moduleType, created with
        /// para. A view in run mode is left as it is, since its design cannot be edited.
        /// </summary>
        private void EnterInsertingMode(Object moduleType, Object para)
        {
            if (ActiveDesignView != null)
                if (!ActiveDesignView.RunMode)
                {
                    ActiveDesignView.InsertingMode = true;
                    ActiveDesignView.InsertingModuleType = moduleType;
                    ActiveDesignView.InsertingModulePara = para;
                    // The crosshair cursor is the visual cue that inserting mode is on.
                    // ExitInsertingMode puts the default cursor back.
                    ActiveDesignView.DefaultCursor = Cursors.Cross;
                }
        }

        /// <summary>
        /// Leaves inserting mode on the active edit view. InsertingModulePara is not reset here,
        /// and the next EnterInsertingMode call sets it again.
        /// </summary>
        public void ExitInsertingMode()
        {
            if (ActiveDesignView != null)
                if (!ActiveDesignView.RunMode)
                {
                    ActiveDesignView.InsertingMode = false;
                    ActiveDesignView.InsertingModuleType = null;
                    ActiveDesignView.DefaultCursor = Cursors.Default;
                }
        }
        #endregion

        #region FormLoad

        #region LibNavBar
        /// <summary>
        /// Per-category item lists for the module library nav bar, one for each library group.
        /// </summary>
        List<ListItem> ioList = new List<ListItem>();
        List<ListItem> mixersList = new List<ListItem>();
        List<ListItem> equalizersList = new List<ListItem>();
        List<ListItem> filtersList = new List<ListItem>();
        List<ListItem> crossoversList = new List<ListItem>();
        List<ListItem> dynamicsList = new List<ListItem>();
        List<ListItem> routersList = new List<ListItem>();
        List<ListItem> delaysList = new List<ListItem>();
        List<ListItem> controlsList = new List<ListItem>();
        List<ListItem> metersList = new List<ListItem>();
        List<ListItem> generatorsList = new List<ListItem>();
        List<ListItem> specialityList = new List<ListItem>();
        #endregion

        private IXRATOR.DevGridOp.CPowerUsageOperation m_PowerUsageOperation = null;

        public CListDevice ListDevice = new CListDevice();

        /// <summary>
        /// Cleared on the first Shown event, so the first blank design is opened only once.
        /// </summary>
        bool m_bFirstPaint = true;

        /// <summary>
        /// While true, WndProc drops non-client paint and size messages. FormMain_Load sets it and
        /// FormMain_Shown clears it, which avoids repaints during startup.
        /// </summary>
        bool m_SuspendRedraw = false;
        /// <summary>
        /// Set for the length of FormFormClosing so that WndProc ignores size, paint and
        /// window-state commands while documents are being closed.
        /// </summary>
        bool m_bClosingForm = false;

        private CMenuManager m_MemuManager = null;

        private System.ComponentModel.IContainer components = null;

        public FormMain()
        {
            // SetFontScale must run after InitializeComponent, because it uses CreateGraphics and
            // barManager.
            InitializeComponent();
            SetFontScale();
            // The factory test menu item is hidden unless the application runs in factory mode.
            if (!AppSettings.IsFactoryMode)
                iFactoryTest.Visibility = BarItemVisibility.Never;

            // Wraps the DevExpress tabbed MDI manager. The XDocument events wired below come from
            // this wrapper.
            m_TabbedMdiManager = new CTabbedMdiManager(this, xtraTabbedMdiManager1);

            this.DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);

            Initialize();

            // The window is sized to the primary screen's working area, which excludes the
            // taskbar.
            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            this.Size = new Size(r.Width, r.Height);
            this.Location = new Point(r.Width-10, r.Height-20);

            dockManager.Sizing += new SizingEventHandler(dockManager_Sizing);
            dockManager.Docking += new DockingEventHandler(dockManager_Docking);

            barManager.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(barManager_BeforeLoadLayout);

            // These handlers drive the close prompt, the menu refresh and the per-tab setup
            // described on each handler.
            m_TabbedMdiManager.XDocumentClosing += new XDocumentClosingHandler(m_TabbedMdiManager_XDocumentClosing);
            m_TabbedMdiManager.XDocumentRemoved += new XDocumentRemovedHandler(m_TabbedMdiManager_XDocumentRemoved);
            m_TabbedMdiManager.XDocumentAdded += new XDocumentAddedHandler(m_TabbedMdiManager_XDocumentAdded);
            m_TabbedMdiManager.XDocumentDeactivated += new XDocumentDeactivatedHandler(m_TabbedMdiManager_XDocumentDeactivated);
            m_TabbedMdiManager.XDocumentActivated += new XDocumentActivatedHandler(m_TabbedMdiManager_XDocumentActivated);
            m_TabbedMdiManager.XTabPageHeaderClicked += new XTabPageHeaderClickedHandler(m_TabbedMdiManager_XTabPageHeaderClicked);

            // The library grids forward wheel scrolling to the nav bar that holds them.
            AddMouseWheelForNavBar();
        }

        /// <summary>
        /// Sets UnitNode.FontScale to 96 divided by the horizontal DPI and resizes the default
        /// fonts by that factor. At 144 DPI the factor is about 0.667, so the 8.25 pt default font
        /// becomes 5.5 pt.
        /// </summary>
        private void SetFontScale()
        {
            using (Graphics graphics = CreateGraphics())
            {
                UnitNode.FontScale = 96 / graphics.DpiX;
            }
            // At 96 DPI the factor is exactly 1 and the fonts are left alone.
            if (!UnitNode.FontScale.Equals(1))
            {
                DevExpress.Utils.AppearanceObject.DefaultFont = new Font(
                DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily,
                8.25f * UnitNode.FontScale
                );

                AdjustMenuFont();
            }
        }
        /// <summary>
        /// Scales the menu font from a 10 pt base. At a factor of 0.667 that gives about 6.67 pt.
        /// </summary>
        private void AdjustMenuFont()
        {
            barManager.ItemsFont = new Font(
                barManager.ItemsFont.FontFamily, 
                10 * UnitNode.FontScale
                );
        }

        private void AddMouseWheelForNavBar()
        {
            ioGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            mixersGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            equalizersGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            filtersGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            crossoversGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            dynamicsGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            routersGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            delaysGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            controlsGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            metersGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
            generatorsGrid.MouseWheel += new MouseEventHandler(GridControl_MouseWheelAttachedEvent);
        }

        /// <summary>
        /// Scrolls the whole library nav bar by MouseScrollSpeed for each wheel notch over a grid.
        /// The value is clamped to the range from 0 to Maximum. Only deltas of exactly +120 or -120
        /// are handled.
        /// </summary>
        void GridControl_MouseWheelAttachedEvent(object sender, MouseEventArgs e)
        {
            if (e.Delta == 120) // scrolling up
            {
                // Up example with a step of 30: a value of 50 becomes 20, while a value of 20 is
                // clamped to 0 so it never goes negative.
                if (libNavBar.GetViewInfo().ScrollBar.Value > MouseScrollSpeed)
                {
                    libNavBar.GetViewInfo().ScrollBar.Value -= MouseScrollSpeed;
                }
                else
                {
                    libNavBar.GetViewInfo().ScrollBar.Value = 0;
                }

            }

            if (e.Delta == -120) // scrolling down
            {
                // Down example with Maximum 100 and a step of 30: at 80 the remaining 20 is less
                // than 30, so the value jumps to 100. At 60 it becomes 90.
                if ((libNavBar.GetViewInfo().ScrollBar.Maximum - libNavBar.GetViewInfo().ScrollBar.Value) < MouseScrollSpeed)
                {
                    libNavBar.GetViewInfo().ScrollBar.Value = libNavBar.GetViewInfo().ScrollBar.Maximum;
                }
                else
                {
                    libNavBar.GetViewInfo().ScrollBar.Value += MouseScrollSpeed;
                }

            }
        }

        /// <summary>
        /// The overview panel cannot be resized below 200 pixels in width or in height. Cancelling
        /// the event rejects the whole resize.
        /// </summary>
        private void dockManager_Sizing(object sender, SizingEventArgs e)
        {
            if ((e.Panel as DockPanel).Name == "overviewPanel")
            {
                if (e.NewSize.Width < 200)
                {
                    e.Cancel = true;
                }
                if (e.NewSize.Height < 200)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Docking onto the overview panel is refused while its current width or height is under
        /// 200 pixels.
        /// </summary>
        private void dockManager_Docking(object sender, DockingEventArgs e)
        {
            if (e.TargetPanel != null)
            {
                if ((e.TargetPanel as DockPanel).Name == "overviewPanel")
                {
                    if ((e.TargetPanel as DockPanel).Width < 200)
                    {
                        e.Cancel = true;
                    }
                    if ((e.TargetPanel as DockPanel).Height < 200)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Redraw stays suppressed from here until FormMain_Shown. The menu manager is created
        /// before the layout restore, and the restore may switch to the default layout.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            m_SuspendRedraw = true;
            OnFormLoad();

            m_MemuManager = new CMenuManager();
            m_MemuManager.SetPropertyFormPopupMenu(popupMiniWindow, iMiniRestore, iMiniClose);

            SaveLoadDockState(false);
        }

        /// <summary>
        /// Ends redraw suppression. On the first show only, it starts the delayed creation of the
        /// first blank design.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            CModule module = new CModule(CModuleProtoLib.DictModuleProtos[EnumModuleType.UltraNet_In]);

            m_SuspendRedraw = false;
            Activate();

            if (m_bFirstPaint)
            {
                m_bFirstPaint = false;

                // A background thread lets the Shown handler return before the first design is
                // created. IsBackground keeps the thread from holding the process open.
                Thread thread = new Thread(ThreadFunc_RunDelayed);
                thread.IsBackground = true;
                thread.Start();
            }

            Log.Info("App started.");
        }

        const int WM_SYSCOMMAND = 274;
        /// <summary>
        /// Filters window messages. Paint and size messages are dropped during startup suppression
        /// and while closing, and maximize, minimize and restore commands are dropped while
        /// closing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCPAINT || m.Msg == WM_SIZE)
            {
                if (m_SuspendRedraw)
                    return;
                if (m_bClosingForm)
                    return;
            }
            else if (m.Msg == WM_SYSCOMMAND)
            {
                int sysCommand = (int)m.WParam;
                if (sysCommand == WindowMsg.SC_MAXIMIZE || sysCommand == WindowMsg.SC_MINIMIZE || sysCommand == WindowMsg.SC_RESTORE)
                {
                    if (m_bClosingForm)
                        return;
                }
                // Minimizing hides the floating sub-control dialogs of the active view first.
                if ((int)m.WParam == WindowMsg.SC_MINIMIZE)
                {
                    if (ActiveDesignView != null)
                        ActiveDesignView.HideSubControlDialogs();
                }
            }
            base.WndProc(ref m);
        }


        /// <summary>
        /// Waits 50 ms on the background thread, then hands the work to the UI thread through
        /// OpenFirstDesignView.
        /// </summary>
        private void ThreadFunc_RunDelayed()
        {
            Thread.Sleep(50);
            OpenFirstDesignView();
        }

        private void OpenFirstDesignView()
        {
            // Design controls must be created on the UI thread, so a call from the startup thread
            // is marshalled with Invoke.
            if (InvokeRequired)
                Invoke(new MethodInvoker(OnOpenFirstDesignView));
            else
                OnOpenFirstDesignView();
        }

        private void OnOpenFirstDesignView()
        {

            ControlDesign control = CreateNewDesign();
            if (ActiveDesignView != null)
            {
                // The first view's embedded forms share the main form's menu manager, which
                // handles the popup menu for mini property windows.
                ActiveDesignView.EmbedFormManager.MenuManager = m_MemuManager;
            }

            // The window is moved to the top-left corner only after the first design exists.
            Location = new Point(0, 0);
        }

        /// <summary>
        /// Shutdown sequence. All tabs are closed with prompts, and if none is cancelled the flags
        /// are set, the dock layout is saved, the Dante configurator is exited and the app exits.
        /// Otherwise the window close is cancelled.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                m_bClosingForm = true;
                Thread.Sleep(MouseScrollSpeed);
                // Each short pause followed by DoEvents lets queued UI messages run between
                // shutdown steps.
                Application.DoEvents();
                if (CloseAllDoc(false))
                {                    
                    Exiting = true;
                    Thread.Sleep(MouseScrollSpeed);
                    Application.DoEvents();

                    // The layout is saved only after every document closed, so a cancelled close
                    // does not save the layout.
                    SaveLoadDockState(true);
                    Thread.Sleep(MouseScrollSpeed);
                    Application.DoEvents();

                    RENRITIA.Interfaces.Global.DanteConfigurator.Exit();

                    ExitApp();
                }
                else
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                // An exception is only logged with a timestamp. e.Cancel stays unset, so the form
                // still closes.
                Log.Info(DateTime.Now.ToString() + ex.Message);
            }
            finally
            {
                // Cleared in every case so that a cancelled close leaves WndProc handling messages
                // as normal again.
                m_bClosingForm = false;
            }
        }
        #endregion

        #region Menu Bar

        /// <summary>
        /// Before the first layout load, the designer layout is copied into a memory stream once.
        /// That copy is the default that RestoreToDefaultLayout returns to.
        /// </summary>
        private void barManager_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e)
        {
            if (AppSettings.OldLayoutStream == null)
            {
                AppSettings.OldLayoutStream = new MemoryStream();
                barManager.SaveLayoutToStream(AppSettings.OldLayoutStream);
            }
        }

        /// <summary>
        /// Puts the toolbar layout back to the startup snapshot and deletes the saved layout key in
        /// the registry, so the next start also uses the default layout.
        /// </summary>
        public void RestoreToDefaultLayout()
        {
            XMdiTabPageDocument currentdoc = ActiveDocument;
            try
            {
                if (AppSettings.OldLayoutStream != null)
                {
                    // The stream is rewound because it is read again on each restore.
                    AppSettings.OldLayoutStream.Seek(0, SeekOrigin.Begin);
                    barManager.RestoreLayoutFromStream(AppSettings.OldLayoutStream);
                }
            }
            catch (Exception ex)
            {

            }
            try
            {
                string sectionName = CRegistryHelper.GetVersionSectionName("Layouts");
                CRegistryHelper.DeleteRegistrySubKeyTree(sectionName);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Saves or loads the bar layout under a registry section chosen by GetVersionSectionName,
        /// so each section keeps its own layout.
        /// </summary>
        private void SaveLoadDockState(bool bSave)
        {
            string sectionName = CRegistryHelper.GetVersionSectionName("Layouts");
            barManager.RegistryPath = sectionName;

            if (bSave)
            {
                barManager.SaveLayoutToRegistry();
            }
            else
            {
                XMdiTabPageDocument currentdoc = ActiveDocument;
                try
                {
                    barManager.RestoreLayoutFromRegistry();
                    // Whatever was saved, the power usage and output panels start hidden.
                    powerUsagePanel.Visibility = DockVisibility.Hidden;
                    outputPanel.Visibility = DockVisibility.Hidden;
                    // If the saved layout hid any of the four main menus (File, Edit, View,
                    // System), the default layout is restored so those menus stay reachable.
                    if (!(mFile.Visibility == BarItemVisibility.Always && mEdit.Visibility == BarItemVisibility.Always && mView.Visibility == BarItemVisibility.Always && mSystem.Visibility == BarItemVisibility.Always))
                        RestoreToDefaultLayout();
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    // A layout restore can change which tab is active, so the tab that was active
                    // before is activated again.
                    m_TabbedMdiManager.Activate(currentdoc);
                }
            }
        }

        /// <summary>
        /// Creates a blank design and brings its tab to the front.
        /// </summary>
        private void iNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ControlDesign control = CreateNewDesign();
            m_TabbedMdiManager.Activate(control.DesignView.Doc);
        }

        private void comboNode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skips selection changes the code itself makes while filling the combo, so they do
            // not feed back into the selection.
            if (IsComboNodeChangingByCode) return;
            if (comboNode.SelectedItem != null)
            {
                // The "Background" entry stands for no module. It clears the selection and shows
                // the empty selection in the property grid.
                if (comboNode.SelectedItem.ToString() == "Background")
                {
                    if (ActiveDesignView != null)
                    {
                        ActiveDesignView.Selection.Clear();
                        SelectObjectForPropertyGrid(ActiveDesignView.Selection);
                    }
                }
                else
                {
                    // Other entries are modules. Selecting the module's node in the active view
                    // makes it the current selection.
                    CModule module = comboNode.SelectedItem as CModule;
                    if (module != null)
                    {
                        if (ActiveDesignView != null) ActiveDesignView.Selection.Select(module.Node);
                    }
                }
            }
        }
        #endregion

        #region BackStge & FrontStage

        #region DesignStuff

        private void iCompile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView == null) return;

            DoCompile(ActiveDesignView);
        }

        /// <summary>
        /// After a successful save, the unsaved-marker asterisk is removed from the tab caption and
        /// from the window title, and the changed flag is cleared. For example, "Design1*" becomes
        /// "Design1".
        /// </summary>
        private void iSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView == null) return;
            if (CDesignCompile.SaveDesignToFile(ActiveDesignView))
            {
                string s = ActiveDocument.Caption;
                // The length check keeps an empty caption from being indexed. TrimEnd removes
                // every trailing asterisk, so "x**" becomes "x".
                if (s != null && s.Length > 0 && s[s.Length - 1] == '*')
                {
                    ActiveDocument.Caption = s.TrimEnd(new char[] { '*' });
                }
                s = this.Text;
                if (s != null && s.Length > 0 && s[s.Length - 1] == '*')
                {
                    this.Text = s.TrimEnd(new char[] { '*' });
                }
                ActiveDesignView.IsDocumentChanged = false;
            }
        }

        /// <summary>
        /// Save As only writes the file. The caption and the changed flag are not touched here.
        /// </summary>
        private void iSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView == null) return;
            CDesignCompile.SaveAsDesignToFile(ActiveDesignView);
        }

        private void iDownloadDesign_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoDownload();
        }

        #endregion

        #region FrontStuff
        private void iOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenDesignFromFile();
        }

        private void iStartService_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StartService();
        }

        private void iStopService_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StopService();
        }


        private void gridDeviceView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SelectDeviceRow(e);
        }

        private void btnDeviceInfo_Click(object sender, EventArgs e)
        {
            GetDeviceInfo();
        }

        private void btnReboot_Click(object sender, EventArgs e)
        {
            Reboot();
        }
        #endregion

        #region Exit
        private void iExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }
        #endregion
        #endregion

        #region Misc
        private bool BypassComboZoomEditValueChanged = false;
        private bool SetDocScaleFromCombo = false;


        /// <summary>
        /// Routes each tab close through the save prompt. Tabs without a diagram close without a
        /// prompt.
        /// </summary>
        private void m_TabbedMdiManager_XDocumentClosing(object sender, XMdiTabPageDocumentCancelEventArgs e)
        {
            if (e.Document != null && e.Document.diagram != null)
            {

                if (!OnClosingDesign(e.Document)) e.Cancel = true;
            }
        }

        /// <summary>
        /// Does nothing while the tab manager is updating its tabs. Otherwise it activates the
        /// design and then refreshes the app and design menus for it.
        /// </summary>
        private void m_TabbedMdiManager_XDocumentActivated(object sender, XMdiTabPageDocumentEventArgs e)
        {
            if (m_TabbedMdiManager.IsUpdating) return;
            ActivateDesign(e.Document);
            UpdateAppMenus();
            UpdateDesignMenus();
        }

        /// <summary>
        /// A right click on a tab header opens the tab close popup at the cursor.
        /// </summary>
        private void m_TabbedMdiManager_XTabPageHeaderClicked(object sender, XMdiTabPageMouseEventArgs e)
        {
            if (e.MouseEventArgs.Button == MouseButtons.Right)
            {
                popupTabClose.ShowPopup(e.ScreenMouseLocation);
            }
        }

        private void m_TabbedMdiManager_XDocumentDeactivated(object sender, XMdiTabPageDocumentEventArgs e)
        {
            DeactivateDesign(e.Document);
        }

        /// <summary>
        /// Per-tab setup when a tab is added. The icon is chosen by running mode, and the view is
        /// given a reference back to its tab, which CreateRunningDesign uses to activate it.
        /// </summary>
        private void m_TabbedMdiManager_XDocumentAdded(object sender, XMdiTabPageDocumentEventArgs e)
        {
            XMdiTabPageDocument doc = e.Document;
            bool running = e.Document.runningMode;

            SetDocmentImage(doc, running);

            doc.diagram.DesignView.Doc = doc;
            // The ruler, grid and snap settings are reapplied whenever a tab is added.
            RulerBar();
            GridOn();
            SnapToGrid();
        }

        /// <summary>
        /// Menus are refreshed because the removed tab may have been the last one, or the active
        /// one.
        /// </summary>
        private void m_TabbedMdiManager_XDocumentRemoved(object sender, XMdiTabPageDocumentEventArgs e)
        {
            UpdateAppMenus();
            UpdateDesignMenus();
        }

        /// <summary>
        /// Gives other classes access to the tab manager wrapper created in the constructor.
        /// </summary>
        public CTabbedMdiManager TabbedMdiManager
        {
            get
            {
                return m_TabbedMdiManager;
            }
        }

        #endregion

        #region PanelButtons
        private void iLibView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            libPanel.Show();
        }

        private void iPropertyPanel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            propertyPanel.Show();
        }

        /// <summary>
        /// Does the same as iPropertyPanel_ItemClick, because both menu items open the property
        /// panel.
        /// </summary>
        private void iProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            propertyPanel.Show();
        }
        #endregion
    }
}
