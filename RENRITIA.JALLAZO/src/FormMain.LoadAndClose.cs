/*
 * Runs the main designer window's startup, shutdown and command wiring. The constructor scales
 * fonts to the screen DPI, sizes the form to the primary work area and subscribes dock, bar and
 * tabbed-document events. Load sets m_SuspendRedraw to block painting, restores the bar and dock
 * layout from the registry, switches to a designer and starts a one-shot timer. Shown lifts the
 * block, closes the splash screen and opens the first design view from a background thread that
 * hands the work back to the UI thread. Closing sets m_bClosingForm, closes every document, saves
 * the layout and exits, while edit and order handlers forward to ActiveDesignView and do nothing
 * when it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;
using Node;
using RENRITIA.Interfaces;
using RENRITIA.Upgrade.JALLAZO;
using DevExpress.XtraEditors.Repository;
using Log = RENRITIA.Utils.Log;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        /// <summary>
        /// Arms the active view so its next placement inserts a module of moduleType built with
        /// para, and shows a cross cursor. It does nothing when no view is active or the view is in
        /// run mode.
        /// </summary>
        private void EnterInsertingMode(object moduleType, object para)
        {
            if (ActiveDesignView != null && !ActiveDesignView.RunMode)
            {
                ActiveDesignView.InsertingMode = true;
                ActiveDesignView.InsertingModuleType = moduleType;
                ActiveDesignView.InsertingModulePara = para;
                ActiveDesignView.DefaultCursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Undoes EnterInsertingMode on the active view, clearing the pending module type and
        /// restoring the default cursor. Like its counterpart, it does nothing in run mode or
        /// without an active view.
        /// </summary>
        public void ExitInsertingMode()
        {
            if (ActiveDesignView != null && !ActiveDesignView.RunMode)
            {
                ActiveDesignView.InsertingMode = false;
                ActiveDesignView.InsertingModuleType = null;
                ActiveDesignView.DefaultCursor = Cursors.Default;
            }
        }

        int LastTimeRefreshPropertyGrid = 0;

        bool AppearanceExpanded = false;       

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

        List<ListItem> ampList = new List<ListItem>();

        List<ListItem> exioList = new List<ListItem>();

        DevGridOp.CPowerUsageOperation m_PowerUsageOperation = null;
        
        public CListDevice ListDevice = new CListDevice();

        /// <summary>
        /// Stays true until the first Shown event, so the splash screen is closed and the first
        /// design view is opened once only.
        /// </summary>
        bool m_bFirstPaint = true;

        /// <summary>
        /// While true, WndProc drops the paint messages it filters, so the window is not repainted.
        /// It is set in FormMain_Load and cleared in FormMain_Shown.
        /// </summary>
        bool m_SuspendRedraw = false;

        /// <summary>
        /// True only for the duration of FormMain_FormClosing. WndProc uses it to drop paint
        /// messages and the listed system commands during shutdown.
        /// </summary>
        bool m_bClosingForm = false;

        CMenuManager m_MemuManager = null;

        bool BypassComboZoomEditValueChanged = false;

        bool SetDocScaleFromCombo = false;

        IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because SetFontScale and the event subscriptions
        /// below use the designer-created barManager, dockManager and grids. The tabbed MDI wrapper
        /// is created before its X* events are subscribed.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();  
            SetFontScale();
            if (!AppSettings.IsFactoryMode)
                iFactoryTest.Visibility = BarItemVisibility.Never;
            m_TabbedMdiManager = new CTabbedMdiManager(this, xtraTabbedMdiManager1);
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            Initialize();
            // The form is sized to the primary screen's work area but placed near that area's
            // bottom-right corner. OnOpenFirstDesignView later moves it to (0,0) once the first
            // design view exists.
            var size = Screen.PrimaryScreen.WorkingArea;
            Size = new Size(size.Width, size.Height);
            Location = new Point(size.Width - 10, size.Height - 20);

            dockManager.Sizing += dockManager_Sizing;
            dockManager.Docking += dockManager_Docking;
            barManager.BeforeLoadLayout += barManager_BeforeLoadLayout;

            m_TabbedMdiManager.XDocumentClosing += m_TabbedMdiManager_XDocumentClosing;
            m_TabbedMdiManager.XDocumentRemoved += m_TabbedMdiManager_XDocumentRemoved;
            m_TabbedMdiManager.XDocumentAdded += m_TabbedMdiManager_XDocumentAdded;
            m_TabbedMdiManager.XDocumentDeactivated += m_TabbedMdiManager_XDocumentDeactivated;
            m_TabbedMdiManager.XDocumentActivated += m_TabbedMdiManager_XDocumentActivated;
            m_TabbedMdiManager.XTabPageHeaderClicked +=
                m_TabbedMdiManager_XTabPageHeaderClicked;

            AddMouseWheelForNavBar();
        }

        /// <summary>
        /// Derives UnitNode.FontScale as 96 divided by the horizontal DPI, so at 144 DPI the scale
        /// is about 0.667. Fonts are rebuilt only when the scale differs from 1.
        /// </summary>
        private void SetFontScale()
        {
            using (var _graphics = this.CreateGraphics())
            {
                UnitNode.FontScale = 96.0f / _graphics.DpiX;
            }
            if (!UnitNode.FontScale.Equals(1.0f))
            {
                // At a scale of 0.667 the default appearance font becomes 8.25 × 0.667 ≈ 5.5
                // points, and AdjustMenuFont sets the menu font to about 6.67 points.
                AppearanceObject.DefaultFont = new Font(AppearanceObject.DefaultFont.FontFamily,
                    8.25f * UnitNode.FontScale);
                AdjustMenuFont();
            }
        }

        private void AdjustMenuFont()
        {
            barManager.ItemsFont = new Font(barManager.ItemsFont.FontFamily, 10f * UnitNode.FontScale);
        }

        /// <summary>
        /// Each library grid forwards its wheel events to GridControl_MouseWheelAttachedEvent.
        /// Wheeling over a grid therefore scrolls the enclosing libNavBar rather than the grid
        /// itself.
        /// </summary>
        private void AddMouseWheelForNavBar()
        {
            ioGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            mixersGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            equalizersGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            filtersGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            crossoversGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            dynamicsGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            routersGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            delaysGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            controlsGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            metersGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
            generatorsGrid.MouseWheel += GridControl_MouseWheelAttachedEvent;
        }

        /// <summary>
        /// Moves libNavBar's scroll bar by MouseScrollSpeed per notch and clamps the value at 0 and
        /// at Maximum. Only deltas of exactly +120 and −120 are handled, so any other delta is
        /// ignored.
        /// </summary>
        void GridControl_MouseWheelAttachedEvent(object sender, MouseEventArgs e)
        {
            if (e.Delta == 120)
            {
                // Scrolling up clamps at 0. For example, with Value 30 and a speed below 30 the
                // value drops by the speed, but a speed of 30 or more sets it to 0.
                if (libNavBar.GetViewInfo().ScrollBar.Value > MouseScrollSpeed)
                {
                    libNavBar.GetViewInfo().ScrollBar.Value -= MouseScrollSpeed;
                }
                else
                {
                    libNavBar.GetViewInfo().ScrollBar.Value = 0;
                }
            }
            if (e.Delta == -120)
            {
                // Scrolling down jumps to Maximum when less than one step remains. This keeps the
                // value from passing the scroll bar's upper limit.
                if (libNavBar.GetViewInfo().ScrollBar.Maximum - libNavBar.GetViewInfo().ScrollBar.Value < MouseScrollSpeed)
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
        /// Vetoes any resize that would make overviewPanel narrower or shorter than 200 pixels.
        /// Either dimension alone is enough to cancel the resize.
        /// </summary>
        void dockManager_Sizing(object sender, SizingEventArgs e)
        {
            if (e.Panel.Name == "overviewPanel")
            {
                if (e.NewSize.Width < 200)
                    e.Cancel = true;
                if (e.NewSize.Height < 200)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancels docking onto overviewPanel when that panel is already under 200 pixels in width
        /// or height. Docking with no target panel is always allowed.
        /// </summary>
        void dockManager_Docking(object sender, DockingEventArgs e)
        {
            if (e.TargetPanel != null)
            {
                if (e.TargetPanel.Name == "overviewPanel")
                {
                    if (e.TargetPanel.Width < 200)
                        e.Cancel = true;
                    if (e.TargetPanel.Height < 200)
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Startup order matters here. Painting is suspended first, and then the menu manager
        /// exists before the saved layout and the designer are applied.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            m_SuspendRedraw = true;

            OnFormLoad();
            m_MemuManager = new CMenuManager();
            m_MemuManager.SetPropertyFormPopupMenu(popupMiniWindow, iMiniRestore, iMiniClose);

            // Passing false restores the saved bar and dock layout rather than saving it.
            SaveLoadDockState(false);

            //Load the designer
            DesignerType designerType = DesignerType.JALLAZO;
            Global.DesignerSwitcher.SwitchToDesigner(designerType);

            // This is a one-shot timer because the tick handler stops it first. ChooseDesignerType
            // runs once, about a second after loading, and may replace the JALLAZO designer
            // switched to above.
            _ChooseDesignerTimer.Interval = 1000;
            _ChooseDesignerTimer.Tick += ChooseDesignerTimer_Tick;
            _ChooseDesignerTimer.Start();
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the designer switch in the
        /// handler runs without marshalling.
        /// </summary>
        System.Windows.Forms.Timer _ChooseDesignerTimer = new System.Windows.Forms.Timer();
        void ChooseDesignerTimer_Tick(object sender, EventArgs e)
        {
            // Stopping before the switch keeps the handler from running again if the switch takes
            // longer than the interval.
            _ChooseDesignerTimer.Stop();
            DesignerType designerType = Global.DesignerSwitcher.ChooseDesignerType(this);
            Global.DesignerSwitcher.SwitchToDesigner(designerType);
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            //Used to call a function in setdevice. Make the targetDev valid.
            CModule mod = ModuleCreator.Create(CModuleProtoLib.DictModuleProtos[EnumModuleType.UltraNet_In], true);

            // Re-enables the painting that FormMain_Load suspended, before the form is activated
            // and shown.
            m_SuspendRedraw = false;
            Activate();
            if (m_bFirstPaint)
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
                m_bFirstPaint = false;
                // A background thread does not keep the process alive on exit. It only waits
                // briefly and then marshals OpenFirstDesignView back to the UI thread.
                Thread _task = new Thread(new ThreadStart(ThreadFunc_RunDelayed));
                _task.IsBackground = true;
                _task.Start();
            }
            Log.Info("App started.");
        }

        /// <summary>
        /// While redraw is suspended or the form is closing, WM_NCPAINT and message 5 are swallowed
        /// here and never reach base.WndProc. For message 274, the three listed WParam values are
        /// swallowed only during closing. For 61472 the active view's sub-control dialogs are
        /// hidden first, and the message then reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCPAINT || m.Msg == 5)
            {
                if (m_SuspendRedraw || m_bClosingForm)
                    return;
            }
            else if (m.Msg == 274)
            {
                if (
                    ((int)m.WParam == 61472
                    || (int)m.WParam == 61488
                    || (int)m.WParam == 61728)
                    )
                {
                    //If main form is closing, the WA_INACTIVE event of the sub-child forms cannot be responded
                    if (m_bClosingForm)
                        return;
                }
                if ((int)m.WParam == 61472)
                {
                    if (ActiveDesignView != null)
                        ActiveDesignView.HideSubControlDialogs();
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs on the worker thread started in FormMain_Shown, and the 50 ms pause lets the Shown
        /// processing finish first.
        /// </summary>
        private void ThreadFunc_RunDelayed()
        {
            Thread.Sleep(50);
            OpenFirstDesignView();
        }

        /// <summary>
        /// When called from the worker thread, InvokeRequired is true, so Invoke runs the work on
        /// the UI thread and blocks the worker until it completes.
        /// </summary>
        private void OpenFirstDesignView()
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(OnOpenFirstDesignView));
            else
                OnOpenFirstDesignView();
        }

        /// <summary>
        /// Creates the first design and hands the form's menu manager to the resulting active
        /// view's embedded-form manager. It then moves the window to the screen origin.
        /// </summary>
        private void OnOpenFirstDesignView()
        {
            ControlDesign _childForm = CreateNewDesign();
            if (ActiveDesignView != null)
            {
                ActiveDesignView.EmbedFormManager.MenuManager = m_MemuManager;
            }
            this.Location = new Point(0, 0);
        }

        /// <summary>
        /// Each Sleep plus DoEvents pair pumps pending messages between the shutdown steps while
        /// m_bClosingForm suppresses painting. If CloseAllDoc returns false the close is cancelled,
        /// and the finally block clears the flag so the window paints normally again. An exception
        /// is only logged and does not cancel the close.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                m_bClosingForm = true;
                Thread.Sleep(MouseScrollSpeed);
                Application.DoEvents();
                if (CloseAllDoc(false))
                {
                    Exiting = true;
                    Thread.Sleep(MouseScrollSpeed);
                    Application.DoEvents();
                    // The layout is saved only after all documents have closed successfully, and
                    // the Dante configurator exits before ExitApp.
                    SaveLoadDockState(true);
                    Thread.Sleep(MouseScrollSpeed);
                    Application.DoEvents();
                    
                    Global.DanteConfigurator.Exit();

                    ExitApp();
                }
                else
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                Log.Info(DateTime.Now.ToString() + ex.Message);
            }
            finally
            {
                m_bClosingForm = false;
            }
        }

        /// <summary>
        /// Captures the bar layout once, just before the first layout load, because later loads
        /// find OldLayoutStream already set. That snapshot is what RestoreToDefaultLayout reverts
        /// to.
        /// </summary>
        void barManager_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e)
        {
            if (AppSettings.OldLayoutStream == null)
            {
                AppSettings.OldLayoutStream = new MemoryStream();
                barManager.SaveLayoutToStream(AppSettings.OldLayoutStream);
            }
        }

        /// <summary>
        /// Reverts the bars to the snapshot taken before the registry layout was first applied. It
        /// then deletes the saved layout key, so the next start does not reload the custom layout.
        /// Failures in either step are swallowed.
        /// </summary>
        public void RestoreToDefaultLayout()
        {
            XMdiTabPageDocument activedDoc = ActiveDocument;
            try
            {
                if (AppSettings.OldLayoutStream != null)
                {
                    // The stream's position is at its end after the save or after any earlier
                    // restore, so it must be rewound to be read again.
                    AppSettings.OldLayoutStream.Seek(0, SeekOrigin.Begin);
                    barManager.RestoreLayoutFromStream(AppSettings.OldLayoutStream);
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                string section = CRegistryHelper.GetVersionSectionName("Layouts");
                CRegistryHelper.DeleteRegistrySubKeyTree(section);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Saves or loads the bar and dock layout under a version-specific registry section. On
        /// load it hides the power-usage and output panels, and it falls back to the default layout
        /// when a main menu came back not always visible.
        /// </summary>
        void SaveLoadDockState(bool bSave)
        {
            string section = CRegistryHelper.GetVersionSectionName("Layouts");
            barManager.RegistryPath = section;
            if (bSave)
            {
                barManager.SaveLayoutToRegistry();
            }
            else
            {
                XMdiTabPageDocument activedDoc = ActiveDocument;
                try
                {
                    barManager.RestoreLayoutFromRegistry();
                    powerUsagePanel.Visibility = DockVisibility.Hidden;
                    outputPanel.Visibility = DockVisibility.Hidden;
                    // The condition is true when any one of mFile, mEdit, mView or mSystem is not
                    // set to Always, for example when mSystem was hidden in the saved layout.
                    if (!(mFile.Visibility == BarItemVisibility.Always 
                        && mEdit.Visibility == BarItemVisibility.Always
                        && mView.Visibility == BarItemVisibility.Always)
                        || mSystem.Visibility != BarItemVisibility.Always)
                    {
                        RestoreToDefaultLayout();
                    }
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    //Keep in mind: If we restore the layout, then the active window will change. 
                    //So we cached the window and restored it here.
                    m_TabbedMdiManager.Activate(activedDoc);
                }
            }
        }

        //Op on diagram
        private void iNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new design's tab is made active at once, so the MDI activation event runs
            // ActivateDesign for it.
            ControlDesign _childForm = CreateNewDesign();
            m_TabbedMdiManager.Activate(_childForm.DesignView.Doc);
        }

        /// <summary>
        /// Maps the node combo's selection onto the active view. The "Background" entry clears the
        /// view's selection and shows it in the property grid, and a CModule entry selects that
        /// module's node. Any other item is ignored.
        /// </summary>
        private void comboNode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When code sets the combo to mirror the current selection, this guard keeps that
            // change from being applied back to the view.
            if (IsComboNodeChangingByCode)
                return;

            if (comboNode.SelectedItem != null)
            {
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
                    CModule mod = comboNode.SelectedItem as CModule;
                    if (mod != null)
                    {
                        if (ActiveDesignView != null)
                            ActiveDesignView.Selection.Select(mod.Node);
                    }
                }
            }
        }

        private void iCompile_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView == null)
                return;
            DoCompile(ActiveDesignView);
        }

        /// <summary>
        /// Only after a successful save are the dirty markers removed and IsDocumentChanged
        /// cleared. A failed save leaves the caption and title unchanged.
        /// </summary>
        private void iSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView == null)
                return;

            if (CDesignCompile.Instance.SaveDesignToFile(ActiveDesignView))
            {
                String s = ActiveDocument.Caption;
                if (s != null && s.Length > 0 && s[s.Length - 1] == '*')
                {
                    // TrimEnd strips every trailing asterisk, so a caption such as "Design1**"
                    // becomes "Design1".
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

        private void iSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView == null)
                return;
            CDesignCompile.Instance.SaveAsDesignToFile(ActiveDesignView);
        }

        private void iDownloadDesign_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoDownload();
        }

        private void iOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenDesignFromFile();
        }

        private void iStartService_ItemClick(object sender, ItemClickEventArgs e)
        {
            StartService();
        }

        private void iStopService_ItemClick(object sender, ItemClickEventArgs e)
        {
            StopService();
        }

        //Op on device panel
        private void gridDeviceView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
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

        private void iExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only tabs that carry a diagram are checked. If OnClosingDesign returns false, the tab
        /// stays open.
        /// </summary>
        private void m_TabbedMdiManager_XDocumentClosing(object sender, XMdiTabPageDocumentCancelEventArgs e)
        {
            if (e.Document != null && e.Document.diagram != null)
            {
                if (!OnClosingDesign(e.Document))
                    e.Cancel = true;
            }
        }

        private void m_TabbedMdiManager_XDocumentActivated(object sender, XMdiTabPageDocumentEventArgs e)
        {
            // Activation events raised while the tab manager is updating are ignored, so designs
            // are not activated partway through a bulk change.
            if (m_TabbedMdiManager.IsUpdating)
                return;

            ActivateDesign(e.Document);
            UpdateAppMenus();
            UpdateDesignMenus();
        }

        /// <summary>
        /// A right-click on a tab header opens the tab close menu at the pointer's screen position,
        /// and other buttons are ignored.
        /// </summary>
        void m_TabbedMdiManager_XTabPageHeaderClicked(object sender, XMdiTabPageMouseEventArgs e)
        {
            if (e.MouseEventArgs.Button == MouseButtons.Right)
            {
                popupTabClose.ShowPopup(e.ScreenMouseLocation);
            }
        }

        void m_TabbedMdiManager_XDocumentDeactivated(object sender, XMdiTabPageDocumentEventArgs e)
        {
            DeactivateDesign(e.Document);
        }

        /// <summary>
        /// Sets the tab icon for run or design mode and links the diagram's view back to its tab
        /// document. It then applies the ruler, grid and snap settings to the new tab.
        /// </summary>
        void m_TabbedMdiManager_XDocumentAdded(object sender, XMdiTabPageDocumentEventArgs e)
        {
            XMdiTabPageDocument doc = e.Document;
            bool bRunningMode = e.Document.runningMode;
            SetDocmentImage(doc, bRunningMode);

            doc.diagram.DesignView.Doc = doc;
            RulerBar();
            GridOn();
            SnapToGrid();
        }

        /// <summary>
        /// Menu state is refreshed after a tab is removed, because the active design may now be a
        /// different one or none.
        /// </summary>
        void m_TabbedMdiManager_XDocumentRemoved(object sender, XMdiTabPageDocumentEventArgs e)
        {
            UpdateAppMenus();
            UpdateDesignMenus();
        }

        public CTabbedMdiManager TabbedMdiManager
        {
            get
            {
                return m_TabbedMdiManager;
            }
        }

        private void iLibView_ItemClick(object sender, ItemClickEventArgs e)
        {
            libPanel.Show();
        }

        private void iPropertyPanel_ItemClick(object sender, ItemClickEventArgs e)
        {
            propertyPanel.Show();
        }

        private void iProperties_ItemClick(object sender, ItemClickEventArgs e)
        {
            propertyPanel.Show();
        }

        private void iDevices_ItemClick(object sender, ItemClickEventArgs e)
        {
            devicesPanel.Show();
        }

        private void iOutput_ItemClick(object sender, ItemClickEventArgs e)
        {
            outputPanel.Show();
        }

        private void libNavBar2_Resize(object sender, EventArgs e)
        {
            UpdateGroupClientHeight(libNavBar);
        }

        private void libNavBar2_MouseDown(object sender, MouseEventArgs e)
        {
            LibNavBarMouseDown(e.Location);
        }

        /// <summary>
        /// Any data dragged over the grid is accepted with a Move effect, without checking its
        /// format.
        /// </summary>
        private void ioGrid_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void listView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Records the pressed item as a possible drag source, but only for a plain left-click with
        /// no modifier keys. Every press first clears the previous record.
        /// </summary>
        private void winExplorerView_MouseDown(object sender, MouseEventArgs e)
        {
            WinExplorerView view = sender as WinExplorerView;
            downHitInfo = null;
            WinExplorerViewHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if (ModifierKeys != Keys.None) return;
            if (e.Button == MouseButtons.Left && hitInfo.InItem)
            {
                downHitInfo = hitInfo;
                IsDraging = false;
            }
        }

        /// <summary>
        /// A drag starts once the pointer leaves a DragSize rectangle centred on the press point.
        /// With a 4×4 drag size and a press at (100,100), the rectangle spans 98 to 101, so moving
        /// to (102,100) starts the drag.
        /// </summary>
        private void winExplorerView_MouseMove(object sender, MouseEventArgs e)
        {
            WinExplorerView view = sender as WinExplorerView;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(
                  new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2),
                  dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // IsDraging keeps one press from starting more than one drag operation.
                    if (IsDraging == false)
                    {
                        IsDraging = true;
                        if (downHitInfo != null)
                        {
                            var listItem = downHitInfo.ItemInfo.Row.RowKey as ListItem;

                            // The row's ListItem is the drag payload, and DoDragDrop does not
                            // return until the drop ends. The press record is then cleared and the
                            // mouse event is marked handled.
                            view.GridControl.DoDragDrop(listItem,
                                DragDropEffects.All);
                            downHitInfo = null;
                            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                        }
                    }
                }
            }
        }

        private void iUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Undo();
        }

        private void iRedo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Redo();
        }

        private void iCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Copy();
        }

        private void iCut_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Cut();
        }

        private void iPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Paste();
        }

        private void iCopyDSP_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.EditCopyDSP();
            }
        }

        private void iPasteDSP_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.EditPasteDSP();
            }
        }

        private void iDuplicate_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Duplicate();
        }

        private void iDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Delete();
        }

        private void iSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.SelectAll();
        }

        private void iParameters_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                // Acts only on the primary selection and only when that selection is a module node
                // that has a module.
                CModuleNode modNode = ActiveDesignView.Selection.Primary as CModuleNode;
                if (modNode != null && modNode.Module != null)
                {
                    ModuleParameters.ShowParameterDialog(modNode.Module, false);
                }
            }
        }

        private void iControlDialog_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                CModuleNode modNode = ActiveDesignView.Selection.Primary as CModuleNode;
                if (modNode != null)
                    modNode.ShowControlDlg();
            }
        }

        private void iPackLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackLeft();
        }

        private void iPackRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackRight();
        }

        private void iPackTop_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackTop();
        }

        private void iPackBottom_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackBottom();
        }

        private void iAlignLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignLeft();
        }

        private void iAlignRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignRight();
        }

        private void iAlignTop_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignTop();
        }

        private void iAlignBottom_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignBottom();
        }

        private void iHorzCenter_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignHorzCenter();
        }

        private void iVertMiddle_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignVertMiddle();
        }

        private void iSpaceAcross_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceAcross();
        }

        private void iSpaceDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceDown();
        }

        private void iSpaceHorizontal_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceHorizontal();
        }

        private void iSpaceVertical_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceVertical();
        }

        private void iCenterBoth_ItemClick(object sender, ItemClickEventArgs e)
        {
            CenterBoth();
        }

        private void iCenterVertical_ItemClick(object sender, ItemClickEventArgs e)
        {
            CenterVertical();
        }

        private void iCenterHorizontal_ItemClick(object sender, ItemClickEventArgs e)
        {
            CenterHorizontal();
        }

        private void iSameBoth_ItemClick(object sender, ItemClickEventArgs e)
        {
            SameBoth();
        }

        private void iSameWidth_ItemClick(object sender, ItemClickEventArgs e)
        {
            SameWidth();
        }

        private void iSameHeight_ItemClick(object sender, ItemClickEventArgs e)
        {
            SameHeight();
        }

        private void iBringFront_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.OrderBringToFront();
        }

        private void iSendBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.OrderSendToBack();
        }

        private void iBringForward_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.OrderBringForward();
        }

        private void iSendBackward_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.OrderSendBackward();
        }

        /// <summary>
        /// Divides DocScale by 0.9 and rounds to two decimals, so 1.0 becomes 1.11 and 1.11 becomes
        /// 1.23. Math.Round rounds exact midpoints to even.
        /// </summary>
        private void ZoomIn(CView view)
        {
            view.DocScale = (float)(Math.Round((double)(view.DocScale / 0.9f * 100)) / 100);
        }
    }
}
