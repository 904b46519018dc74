/*
 * Holds the main designer window's references to its menus, toolbars, dock panels, library grids
 * and editors, and limits how often the property grid is redrawn. Views call RefreshPropertyGrid
 * when the object they show changes. The call refreshes at once when the Util time check passes.
 * Otherwise it arms a 200 ms System.Timers.Timer whose tick does one deferred refresh. Both paths
 * go through BeginInvoke, so the redraw runs on the form's UI thread even when the tick arrives on
 * a pool thread. The form also offers a static Instance accessor, Show and Hide wrappers, and
 * ExitApp, which logs and then ends the process.
 */
using DevExpress.Utils;
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Threading;
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.WinExplorer;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        /// <summary>
        /// 使属性表不刷新太频繁
        /// </summary>
        private System.Timers.Timer TimerRefreshPropertyGrid;

        /// <summary>
        /// Entry point for views whose edited object has changed. It either refreshes the grid now
        /// or leaves one refresh pending on the timer. A burst of calls therefore ends in a refresh
        /// after the last change, not one redraw per call. It never calls Refresh directly; it
        /// always queues it on the UI thread.
        /// </summary>
        public void RefreshPropertyGrid(object viewSender)
        {
            // Reference comparison: only the sender whose object the grid's Tag currently holds
            // may trigger a refresh. Calls from other views are dropped without arming the timer.
            // If both Tag and viewSender are null, they compare equal and the call goes on.
            if (this.propertyGrid.Tag != viewSender) return;

            // LastTimeRefreshPropertyGrid holds the Environment.TickCount of the last direct
            // refresh. Only this branch writes it; TimerTick leaves it untouched, so later calls
            // are still judged against the last direct refresh.
            if (RENRITIA.Utils.Util.IsTimeElapsed(LastTimeRefreshPropertyGrid, 200))
            {
                // Stops any pending deferred refresh first, so a tick already armed does not
                // redraw the grid a second time right after this one.
                DisableTimerRefreshPropertyGrid();

                // The tick is stored before the refresh is queued, so calls arriving while the
                // queued refresh waits are measured from this point.
                LastTimeRefreshPropertyGrid = Environment.TickCount;
                // BeginInvoke returns at once and runs Refresh later on the thread that owns the
                // form. It needs the form's window handle to exist, so this path fails on a form
                // whose handle has not yet been created.
                BeginInvoke(new MethodInvoker(this.propertyGrid.Refresh));
            }
            else
            {
                // Rejected calls only switch the timer on. For example, three rejected calls 20 ms
                // apart leave one enabled timer with one handler. When it fires, it does one
                // Refresh, not three.
                EnableTimerRefreshPropertyGrid();
            }
        }


        /// <summary>
        /// Arms the deferred refresh, creating the timer on first use. TimerTick switches it off
        /// again after one firing.
        /// </summary>
        private void EnableTimerRefreshPropertyGrid()
        {
            // The handler is attached only when the timer is created. Repeated enables therefore
            // never stack extra Elapsed handlers, and each firing calls TimerTick once.
            if (TimerRefreshPropertyGrid == null)
            {
                // Same 200 ms as the interval passed to the time check. AutoReset keeps its
                // default of true, which is why TimerTick must switch the timer off itself.
                TimerRefreshPropertyGrid = new System.Timers.Timer(200);
                this.TimerRefreshPropertyGrid.Elapsed += new System.Timers.ElapsedEventHandler(TimerTick);
            }
            // With no synchronizing object set, Elapsed is raised on a thread-pool thread, not on
            // the UI thread.
            TimerRefreshPropertyGrid.Enabled = true;
        }

        /// <summary>
        /// Called before every direct refresh so that a refresh pending from an earlier rejected
        /// call is dropped.
        /// </summary>
        private void DisableTimerRefreshPropertyGrid()
        {
            // The timer is null until some call has been rejected by the time check. A first call
            // that passes the check reaches this point with no timer to stop.
            if (TimerRefreshPropertyGrid != null)
                TimerRefreshPropertyGrid.Enabled = false;
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no control directly and only queues the
        /// refresh through BeginInvoke.
        /// </summary>
        private void TimerTick(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabling the timer first turns the auto-resetting timer into a one-shot. Without
            // this step the grid would be refreshed every 200 ms until the next direct refresh.
            TimerRefreshPropertyGrid.Enabled = false;
            // Queued like the direct path, so the Refresh runs on the form's thread, in order with
            // other queued UI work.
            BeginInvoke(new MethodInvoker(this.propertyGrid.Refresh));
        }

        /// <summary>
        /// Static, so it is shared by the whole process rather than per form; Instance simply
        /// returns it. It holds null until some code assigns it.
        /// </summary>
        static FormMain _instance = null;

        /// <summary>
        /// Plain instance field, set here to a fixed string.
        /// </summary>
        private string BaseTitle = "CyvavexDesigner";

        /// <summary>The menu, panel and palette images by name (LoadSkinIconsImage fills it).</summary>
        public System.Collections.Generic.Dictionary<string, System.Drawing.Image> Icons = new System.Collections.Generic.Dictionary<string, System.Drawing.Image>();

        /// <summary>Set while a design is read from a file or a device.</summary>
        public static bool IsLoadingDesign = false;

        /// <summary>Set while the format bar is filled from the selection, so its handlers don't write back.</summary>
        private bool BypassFormatValueChanged = false;

        /// <summary>
        /// Public and false by default, so other classes can read or set it directly.
        /// </summary>
        public bool Exiting = false;

        /// <summary>
        /// False by default; a flag for telling changes made from code to comboNode apart from user
        /// changes.
        /// </summary>
        private bool IsComboNodeChangingByCode = false;

        /// <summary>
        /// Public delegate field that other classes may assign. It is null until assigned, so any
        /// caller must check it before invoking.
        /// </summary>
        public CDelegate.delegateV2ClientI FirmwareStatusCallback;

        // 当通过DeviceView关闭Client后, 焦点还是会提到Client上，从而Client中所有的值都会变
        // 所以发送关闭ClientUI的消息后，将ID记下来，焦点提到它，并且停止焦点提到它时设置值
        string FocusDeviceID;


        /// <summary>
        /// Static counter shared by all FormMain instances; it starts at zero once per process.
        /// </summary>
        static int DocCount = 0;

        /// <summary>
        /// False by default, so closing a design goes down the asking path unless this is set
        /// first.
        /// </summary>
        bool DontAskWhenCloseDesign = false;

        /// <summary>
        /// Null until a download dialog is created and stored here.
        /// </summary>
        FormDownloadDesign m_formDownloadDesign;

        /// <summary>
        /// Delegate field, null until assigned; callers must check it before invoking.
        /// </summary>
        CDelegate.delegateV1DeviceInfo ShowDeviceInfoFunc;

        /// <summary>
        /// Win32 message identifier WM_NCPAINT, 0x0085, the request to paint the window's
        /// non-client area such as the frame and caption.
        /// </summary>
        private const int WM_NCPAINT = 133;

        /// <summary>
        /// Win32 message identifier WM_SIZE, 0x0005, sent after a window's size has changed.
        /// </summary>
        private const int WM_SIZE = 5;

        /// <summary>
        /// Fixed at 100; being const, it is compiled into every use, so changing it needs a rebuild
        /// of its users.
        /// </summary>
        private const int MouseScrollSpeed = 100;

        private CTabbedMdiManager m_TabbedMdiManager;

        /// <summary>
        /// Holds a WinExplorerView hit-test result; read together with IsDraging, and null until
        /// first set.
        /// </summary>
        private DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo downHitInfo;

        /// <summary>
        /// False by default; the drag flag that goes with downHitInfo.
        /// </summary>
        private bool IsDraging;

        /// <summary>
        /// From here down, the fields are plain references to the DevExpress menus, toolbars, dock
        /// panels, grids, repository editors and popup menus that make up the window. Public ones
        /// can be reached by other classes through the form.
        /// </summary>
        private DevExpress.XtraBars.Bar menuBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem mFile;
        private DevExpress.XtraBars.BarButtonItem iOpen;
        private DevExpress.XtraBars.BarButtonItem iClose;
        private DevExpress.XtraBars.BarButtonItem iNew;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iSaveAs;
        private DevExpress.XtraBars.BarButtonItem iExit;
        private DevExpress.XtraBars.BarSubItem mHelp;
        private DevExpress.XtraBars.BarButtonItem iAbout;
        private DevExpress.XtraBars.BarSubItem mEdit;
        private DevExpress.XtraBars.Bar standardBar;
        private DevExpress.XtraBars.BarSubItem mModules;
        private DevExpress.XtraBars.BarSubItem mSystem;
        private DevExpress.XtraBars.BarSubItem mLayout;
        private DevExpress.XtraBars.BarSubItem mWindow;
        private DevExpress.XtraBars.BarSubItem iExport;
        private DevExpress.XtraBars.BarButtonItem iCompile;
        private DevExpress.XtraBars.BarButtonItem iPrint;
        private DevExpress.XtraBars.BarButtonItem iPrintPreview;
        private DevExpress.XtraBars.BarSubItem mRecentFiles;
        /// <summary>
        /// The one DockManager for the dock panels declared around it; property, output, devices,
        /// network, library and power panels hang off it.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel overviewPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarButtonItem iUndo;
        private DevExpress.XtraBars.BarButtonItem iRedo;
        private DevExpress.XtraBars.BarButtonItem iCut;
        private DevExpress.XtraBars.BarButtonItem iCopy;
        public DevExpress.XtraBars.BarButtonItem iPaste;
        private DevExpress.XtraBars.BarButtonItem iCopyDSP;
        private DevExpress.XtraBars.BarButtonItem iPasteDSP;
        private DevExpress.XtraBars.BarButtonItem iDuplicate;
        private DevExpress.XtraBars.BarButtonItem iSelectAll;
        private DevExpress.XtraBars.BarButtonItem iDelete;
        private DevExpress.XtraBars.BarButtonItem iControlDialog;
        private DevExpress.XtraBars.BarSubItem mToolbars;
        private DevExpress.XtraBars.BarToolbarsListItem barToolbarsListItem1;
        private DevExpress.XtraBars.BarSubItem mView;
        private DevExpress.XtraBars.BarButtonItem iZoomIn;
        private DevExpress.XtraBars.BarButtonItem iZoomOut;
        private DevExpress.XtraBars.BarButtonItem iZoom1;
        private DevExpress.XtraBars.BarButtonItem iLibPanel;
        private DevExpress.XtraBars.BarButtonItem iOutputPanel;
        private DevExpress.XtraBars.BarButtonItem iOption;
        private DevExpress.XtraBars.BarSubItem mPack;
        private DevExpress.XtraBars.BarButtonItem iPackLeft;
        private DevExpress.XtraBars.BarButtonItem iPackRight;
        private DevExpress.XtraBars.BarButtonItem iPackTop;
        private DevExpress.XtraBars.BarButtonItem iPackBottom;
        private DevExpress.XtraBars.BarSubItem mAlign;
        private DevExpress.XtraBars.BarButtonItem iAlignLeft;
        private DevExpress.XtraBars.BarButtonItem iAlignRight;
        private DevExpress.XtraBars.BarButtonItem iAlignTop;
        private DevExpress.XtraBars.BarButtonItem iAlignBottom;
        private DevExpress.XtraBars.BarSubItem mSpace;
        private DevExpress.XtraBars.BarButtonItem iParameters;
        private DevExpress.XtraBars.BarButtonItem iCloseWindow;
        private DevExpress.XtraBars.BarButtonItem iCloseAllWindow;
        private DevExpress.XtraBars.BarButtonItem iSpaceAcross;
        private DevExpress.XtraBars.BarButtonItem iSpaceDown;
        private DevExpress.XtraBars.BarButtonItem iHorzCenter;
        private DevExpress.XtraBars.BarButtonItem iVertMiddle;
        private DevExpress.XtraBars.BarSubItem mCenter;
        private DevExpress.XtraBars.BarButtonItem iCenterBoth;
        private DevExpress.XtraBars.BarButtonItem iCenterVertical;
        private DevExpress.XtraBars.BarButtonItem iCenterHorizontal;
        private DevExpress.XtraBars.BarSubItem mSame;
        private DevExpress.XtraBars.BarButtonItem iSameBoth;
        private DevExpress.XtraBars.BarButtonItem iSameWidth;
        private DevExpress.XtraBars.BarButtonItem iSameHeight;
        private DevExpress.XtraBars.BarSubItem mOrder;
        private DevExpress.XtraBars.BarButtonItem iBringFront;
        private DevExpress.XtraBars.BarButtonItem iSendBack;
        private DevExpress.XtraBars.BarButtonItem iBringForward;
        private DevExpress.XtraBars.BarButtonItem iSendBackward;
        private DevExpress.XtraBars.BarButtonItem iZoomFit;
        private DevExpress.XtraBars.Bar statusBar;
        /// <summary>
        /// Public, and RefreshPropertyGrid relies on it: its Tag names the object whose view may
        /// refresh it, and its Refresh is what the throttle queues.
        /// </summary>
        public DevExpress.XtraVerticalGrid.PropertyGridControl propertyGrid;
        private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraBars.Docking.DockPanel outputPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockPanel devicesPanel;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraBars.BarSubItem mNetwork;
        private DevExpress.XtraBars.BarButtonItem iDownloadDesign;
        public DevExpress.XtraBars.BarSubItem iStatusbarDeviceList;
        /// <summary>
        /// Public, so other classes can show, hide or dock the property panel directly.
        /// </summary>
        public DevExpress.XtraBars.Docking.DockPanel propertyPanel;
        private DevExpress.XtraBars.BarButtonItem iStartService;
        private DevExpress.XtraBars.BarButtonItem iStopService;
        private DevExpress.XtraBars.BarButtonItem iDevicesPanel;
        private DevExpress.XtraEditors.SimpleButton btnDeviceInfo;
        private DevExpress.XtraEditors.SimpleButton btnReboot;
        private DevExpress.XtraEditors.SimpleButton btnSetName;
        public DevExpress.XtraGrid.GridControl gridDevice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridDeviceView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.SimpleButton btnSetInternalIP;
        private DevExpress.XtraBars.BarSubItem mSkins;
        private DevExpress.XtraBars.Bar styleBar;
        private DevExpress.XtraBars.BarButtonItem tSkins;
        private DevExpress.XtraBars.Docking.DockPanel networkPanel;
        private DevExpress.XtraBars.Docking.ControlContainer networkPanel_Container;
        /// <summary>
        /// Public reference to the device view control; other classes reach the devices view
        /// through it.
        /// </summary>
        public ControlDeviceView DevicesView;
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerRight;
        private DevExpress.XtraBars.Docking.DockPanel libPanel;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
        /// <summary>
        /// The library nav bar is built from groups. Each group's control container holds a
        /// GridControl paired with a WinExplorerView, declared side by side below: io, mixers,
        /// equalizers and so on.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarControl libNavBar;
        private DevExpress.XtraNavBar.NavBarGroup ioGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer ioGroupContainer;
        private DevExpress.XtraGrid.GridControl ioGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView ioView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer13;
        private DevExpress.XtraGrid.GridControl mixersGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView mixersView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer14;
        private DevExpress.XtraGrid.GridControl equalizersGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView equalizersView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer15;
        private DevExpress.XtraGrid.GridControl filtersGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView filtersView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer16;
        private DevExpress.XtraGrid.GridControl crossoversGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView crossoversView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer17;
        private DevExpress.XtraGrid.GridControl dynamicsGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView dynamicsView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer18;
        private DevExpress.XtraGrid.GridControl routersGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView routersView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer19;
        private DevExpress.XtraGrid.GridControl delaysGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView delaysView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer20;
        private DevExpress.XtraGrid.GridControl controlsGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView controlsView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer21;
        private DevExpress.XtraGrid.GridControl metersGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView metersView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer22;
        private DevExpress.XtraGrid.GridControl generatorsGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView generatorsView;
        private DevExpress.XtraNavBar.NavBarGroup mixersGroup;
        private DevExpress.XtraNavBar.NavBarGroup equalizersGroup;
        private DevExpress.XtraNavBar.NavBarGroup filtersGroup;
        private DevExpress.XtraNavBar.NavBarGroup crossoversGroup;
        private DevExpress.XtraNavBar.NavBarGroup dynamicsGroup;
        private DevExpress.XtraNavBar.NavBarGroup routersGroup;
        private DevExpress.XtraNavBar.NavBarGroup delaysGroup;
        private DevExpress.XtraNavBar.NavBarGroup controlsGroup;
        private DevExpress.XtraNavBar.NavBarGroup metersGroup;
        private DevExpress.XtraNavBar.NavBarGroup generatorsGroup;
        private DevExpress.XtraBars.BarButtonItem iPropertyPanel;
        private DevExpress.XtraBars.BarButtonItem iSpaceHorizontal;
        private DevExpress.XtraBars.BarButtonItem iSpaceVertical;
        private DevExpress.XtraBars.BarCheckItem iRulerBar;
        private DevExpress.XtraBars.BarSubItem mZoom;
        private DevExpress.XtraBars.BarButtonItem iContent;
        public DevExpress.XtraBars.BarCheckItem iGridOn;
        public DevExpress.XtraBars.BarCheckItem iSnapToGrid;
        private DevExpress.XtraBars.BarSubItem pmLayoutBackgound;
        private DevExpress.XtraBars.BarButtonItem iEditText;
        /// <summary>
        /// The popup menus are public so that the designer views can open them for a module, a line
        /// or the background of a design or device canvas.
        /// </summary>
        public DevExpress.XtraBars.PopupMenu popupModule;
        public DevExpress.XtraBars.PopupMenu popupBackground;
        private DevExpress.XtraBars.BarButtonItem iEnterEditingMode;
        public DevExpress.XtraBars.BarButtonItem iPastePopup;
        private DevExpress.XtraBars.BarButtonItem iProperties;
        private DevExpress.XtraBars.BarSubItem pmEdit;
        private DevExpress.XtraBars.BarSubItem pmLayoutModule;
        public DevExpress.XtraBars.PopupMenu popupLine;
        private DevExpress.XtraBars.BarButtonItem pShowDesign;
        private DevExpress.XtraBars.BarButtonItem pDeviceInfo;
        public DevExpress.XtraBars.PopupMenu popupDeviceBackground;
        public DevExpress.XtraBars.PopupMenu popupDeviceNode;
        public DevExpress.XtraBars.PopupMenu popupDeviceLine;
        private DevExpress.XtraBars.BarButtonItem pDeviceBringFront;
        private DevExpress.XtraBars.BarButtonItem pDeviceSendBack;
        private DevExpress.XtraBars.BarButtonItem pDeviceBringForward;
        private DevExpress.XtraBars.BarButtonItem pDeviceSendBackward;
        private DevExpress.XtraBars.BarButtonItem pDeviceSelectAll;
        private DevExpress.XtraBars.BarButtonItem pDeviceDelete;
        private DevExpress.XtraBars.BarButtonItem pDeviceZoomIn;
        private DevExpress.XtraBars.BarButtonItem pDeviceZoomOut;
        private DevExpress.XtraBars.BarButtonItem pDeviceZoom1;
        private DevExpress.XtraBars.BarButtonItem pDeviceZoomFit;
        private DevExpress.XtraBars.BarSubItem mDeviceOrder;
        private DevExpress.XtraBars.BarSubItem mDeviceZoom;
        private DevExpress.XtraBars.Bar layoutBar;
        private DevExpress.XtraBars.Bar systemBar;
        private DevExpress.XtraBars.BarSubItem mZoomTo;
        private DevExpress.XtraBars.BarButtonItem iZoom50;
        private DevExpress.XtraBars.BarButtonItem iZoom75;
        private DevExpress.XtraBars.BarButtonItem iZoom100;
        private DevExpress.XtraBars.BarButtonItem iZoom125;
        private DevExpress.XtraBars.BarButtonItem iZoom150;
        private DevExpress.XtraBars.BarButtonItem iZoom175;
        private DevExpress.XtraBars.BarButtonItem iZoom200;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary>
        /// Public edit item on a bar, so other classes can read or set the zoom value.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem tComboZoom;
        private DevExpress.XtraBars.BarCheckItem iOverview;
        /// <summary>
        /// Public, so other classes can reach this object through the form.
        /// </summary>
        public Node.COverview Overview;
        private DevExpress.XtraBars.BarSubItem mInputOutput;
        private DevExpress.XtraBars.BarSubItem mEqualizers;
        private DevExpress.XtraBars.BarSubItem mFilters;
        private DevExpress.XtraBars.BarSubItem mCrossovers;
        private DevExpress.XtraBars.BarSubItem mDynamics;
        private DevExpress.XtraBars.BarSubItem mRouters;
        private DevExpress.XtraBars.BarSubItem mDelays;
        private DevExpress.XtraBars.BarSubItem mControls;
        private DevExpress.XtraBars.BarSubItem mMeters;
        private DevExpress.XtraBars.BarSubItem mGenerators;
        private DevExpress.XtraBars.BarSubItem mMixers;
        private DevExpress.XtraBars.BarButtonItem iDM;
        private DevExpress.XtraBars.BarButtonItem iUltraNetIn;
        private DevExpress.XtraBars.BarButtonItem iAutoMixer;
        private DevExpress.XtraBars.BarButtonItem iStandardMixer;
        private DevExpress.XtraBars.BarButtonItem iMatrixMixer;
        private DevExpress.XtraBars.BarButtonItem iMatrixMixerDelay;
        private DevExpress.XtraBars.BarButtonItem iParametricEQ;
        private DevExpress.XtraBars.BarButtonItem iOctave13;
        private DevExpress.XtraBars.BarButtonItem iOctave23;
        private DevExpress.XtraBars.BarButtonItem iOctave1;
        private DevExpress.XtraBars.BarButtonItem iFeedback;
        private DevExpress.XtraBars.BarButtonItem iHighPass24;
        private DevExpress.XtraBars.BarButtonItem iHighPass48;
        private DevExpress.XtraBars.BarButtonItem iLowPass24;
        private DevExpress.XtraBars.BarButtonItem iLowPass48;
        private DevExpress.XtraBars.BarButtonItem iHighShelf;
        private DevExpress.XtraBars.BarButtonItem iLowShelf;
        private DevExpress.XtraBars.BarButtonItem iAllPass;
        private DevExpress.XtraBars.BarButtonItem i2Way24;
        private DevExpress.XtraBars.BarButtonItem i2Way48;
        private DevExpress.XtraBars.BarButtonItem i3Way24;
        private DevExpress.XtraBars.BarButtonItem i3Way48;
        private DevExpress.XtraBars.BarButtonItem i4Way24;
        private DevExpress.XtraBars.BarButtonItem i4Way48;
        private DevExpress.XtraBars.BarButtonItem iLeveler;
        private DevExpress.XtraBars.BarButtonItem iCompLimiter;
        private DevExpress.XtraBars.BarButtonItem iDucker;
        private DevExpress.XtraBars.BarButtonItem iNoiseGate;
        private DevExpress.XtraBars.BarButtonItem iANC;
        private DevExpress.XtraBars.BarButtonItem iRouter;
        private DevExpress.XtraBars.BarButtonItem iSourceSelection;
        private DevExpress.XtraBars.BarButtonItem iLevel;
        private DevExpress.XtraBars.BarButtonItem iLevelIncDec;
        private DevExpress.XtraBars.BarButtonItem iInvert;
        private DevExpress.XtraBars.BarButtonItem iMute;
        private DevExpress.XtraBars.BarButtonItem iLogicGate;
        private DevExpress.XtraBars.BarButtonItem iLogicDelay;
        private DevExpress.XtraBars.BarButtonItem iSignalPresent;
        private DevExpress.XtraBars.BarButtonItem iPeak;
        private DevExpress.XtraBars.BarButtonItem iRMS;
        private DevExpress.XtraBars.BarButtonItem iLogicMeter;
        private DevExpress.XtraBars.BarButtonItem iTone;
        private DevExpress.XtraBars.BarButtonItem iPink;
        private DevExpress.XtraBars.BarButtonItem iWhite;
        private DevExpress.XtraBars.Bar barModules;
        private DevExpress.XtraBars.BarButtonItem iDelay5;
        private DevExpress.XtraBars.BarButtonItem iDelay10;
        private DevExpress.XtraBars.BarButtonItem iDelay50;
        private DevExpress.XtraBars.BarButtonItem iDelay100;
        private DevExpress.XtraBars.BarButtonItem iDelay500;
        private DevExpress.XtraBars.BarButtonItem iDelay1000;
        private DevExpress.XtraBars.BarButtonItem iDelay2000;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        protected DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        /// <summary>
        /// Public combo editor; IsComboNodeChangingByCode is the flag beside it for changes made
        /// from code.
        /// </summary>
        public ControlComboBoxEdit comboNode;
        public DevExpress.XtraEditors.MemoEdit tbCompile;
        public DevExpress.XtraBars.BarListItem iRecentFiles;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// These public edit and check items (font, size, colours, bold, italic, underline,
        /// alignment) can be set from outside the form. BypassFormatValueChanged exists to stop
        /// their change handlers from writing such values back.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem iFont;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
        public DevExpress.XtraBars.BarEditItem iFontSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        public DevExpress.XtraBars.BarEditItem iBackgroundColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit2;
        public DevExpress.XtraBars.BarEditItem iTextColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit3;
        public DevExpress.XtraBars.BarEditItem iBorderColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit4;
        public DevExpress.XtraBars.BarCheckItem iUnderline;
        public DevExpress.XtraBars.BarCheckItem iItalic;
        public DevExpress.XtraBars.BarCheckItem iBold;
        public DevExpress.XtraBars.BarCheckItem iLeft;
        public DevExpress.XtraBars.BarCheckItem iCenter;
        public DevExpress.XtraBars.BarCheckItem iRight;
        public DevExpress.XtraBars.BarEditItem iForeColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit5;
        private DevExpress.XtraBars.BarButtonItem iPresetManager;
        private DevExpress.XtraBars.BarSubItem mPreset;
        private DevExpress.XtraBars.BarButtonItem iUpgradeManager;
        private DevExpress.XtraBars.BarButtonItem iAEC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraBars.BarButtonItem iGetDeviceInfo;
        private DevExpress.XtraBars.BarButtonItem iSetDeviceName;
        private DevExpress.XtraBars.BarButtonItem iChangePwd;
        private DevExpress.XtraBars.BarButtonItem iSetInternalIP;
        private DevExpress.XtraBars.BarButtonItem iResetPwd;
        private DevExpress.XtraBars.BarButtonItem iReboot;
        private DevExpress.XtraBars.PopupMenu popupDeviceList;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarButtonItem iMiniRestore;
        private DevExpress.XtraBars.BarButtonItem iMiniClose;
        private DevExpress.XtraBars.PopupMenu popupMiniWindow;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.SimpleButton btnOpenDesign;
        private DevExpress.XtraBars.BarButtonItem iOpenDesign;
        private DevExpress.XtraBars.BarButtonItem iRestoreDefaultLayout;
        public DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem iUSBInput;
        private DevExpress.XtraBars.BarButtonItem iUSBOutput;
        private DevExpress.XtraBars.BarButtonItem iText;
        private DevExpress.XtraBars.BarButtonItem iPresetBtn;
        private DevExpress.XtraBars.BarButtonItem iGpioVolume;
        private DevExpress.XtraBars.BarButtonItem iGpioSelect;
        private DevExpress.XtraBars.BarButtonItem iGpioLogicOutput;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document outputPanelDocument;
        /// <summary>
        /// Public static bar item, so other classes can set its text.
        /// </summary>
        public DevExpress.XtraBars.BarStaticItem iCost;
        private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.XtraBars.BarButtonItem iFactoryTest;
        private DevExpress.XtraBars.BarButtonItem pTabClose;
        private DevExpress.XtraBars.BarButtonItem pCloseAll;
        private DevExpress.XtraBars.PopupMenu popupTabClose;
        private DevExpress.XtraBars.BarButtonItem pCloseAllButThis;
        private DevExpress.XtraBars.BarButtonItem iPowerUsage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Docking.DockPanel powerUsagePanel;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer_powerUsage;
        private DevExpress.XtraGrid.GridControl gridCostDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridCostView;
        private DevExpress.XtraBars.BarButtonItem iDeviceProtection;
        private DevExpress.XtraEditors.SimpleButton btnDeviceProtection;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraBars.BarButtonItem iUserManager;
        private DevExpress.XtraBars.BarButtonItem iLogin;
        private DevExpress.XtraBars.BarButtonItem iLogout;
        private DevExpress.XtraBars.BarButtonItem iDanteIn;
        private DevExpress.XtraBars.BarButtonItem iDanteOut;
        private DevExpress.XtraBars.BarButtonItem iCP8000;
        private DevExpress.XtraBars.BarButtonItem iCPE8000;
        private DevExpress.XtraBars.BarButtonItem iRoomCombiner;
        /// <summary>
        /// Public so that other classes can run the item and switch between the three check items
        /// that follow it.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem iSignalPathIdentifier;
        public DevExpress.XtraBars.BarSubItem mnuPersistentSignalPathIdentifier;
        public DevExpress.XtraBars.BarCheckItem iSignalPathNormalMode;
        public DevExpress.XtraBars.BarCheckItem iSignalPathLockedMode;
        public DevExpress.XtraBars.BarCheckItem iSignalPathOff;
        private DevExpress.XtraBars.BarButtonItem iGainSharingAutoMixer;
        private DevExpress.XtraBars.BarButtonItem iAgc;
        private DevExpress.XtraBars.BarButtonItem iCommandString;
        private DevExpress.XtraBars.BarButtonItem pSetSerialPort;
        private DevExpress.XtraEditors.SimpleButton btnSetPort;
        private DevExpress.XtraBars.BarButtonItem iPassThroughIn;
        private DevExpress.XtraBars.BarButtonItem iPassThroughOut;
        private DevExpress.XtraNavBar.NavBarGroup specialityGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraGrid.GridControl specialityGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView specialityView;
        private DevExpress.XtraBars.BarSubItem mSpeciality;
        private DevExpress.XtraBars.BarButtonItem iDisconnect;
        private DevExpress.XtraBars.BarButtonItem iConnect;
        private DevExpress.XtraBars.BarSubItem mOpenDeviceDesign;
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerBottom;
        private DevExpress.XtraBars.BarSubItem menuDesigner;
        private DevExpress.XtraBars.BarButtonItem menuitemDM8500Designer;
        private DevExpress.XtraBars.BarButtonItem menuitemDM8000Designer;
        private DevExpress.XtraBars.BarButtonItem menuitemDanteConfig;
        private DevExpress.XtraNavBar.NavBarGroup ampGroup;
        private DevExpress.XtraNavBar.NavBarGroup exioGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private DevExpress.XtraGrid.GridControl ampGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView ampView;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer3;
        private DevExpress.XtraGrid.GridControl exioGrid;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView exioView;
        private DevExpress.XtraBars.BarSubItem mAmplifier;
        private DevExpress.XtraBars.BarButtonItem iDSeriesLake;
        private DevExpress.XtraBars.BarButtonItem iAudioPlayer;
        private DevExpress.XtraBars.BarButtonItem iAudioRecorder;
        private DevExpress.XtraBars.BarButtonItem iCalendar;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditCompatible;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;

        #region Events

        /// <summary>
        /// Form.Show displays the window modelessly and returns at once; calling it on a form that
        /// is already visible only brings it up again.
        /// </summary>
        public void OpenDesigner()
        {
            this.Show();
        }

        /// <summary>
        /// Form.Hide only sets Visible to false. The form, its open designs and its state stay
        /// alive, so OpenDesigner can show it again unchanged.
        /// </summary>
        public void HideDesigner()
        {
            this.Hide(); 
        }
        #endregion
        
        
        /// <summary>
        /// Read-only static accessor over _instance; callers get null if nothing has been stored
        /// there yet.
        /// </summary>
        public static FormMain Instance { get { return _instance; } }

        /// <summary>
        /// Ends the whole application, not just this window.
        /// </summary>
        private void ExitApp()
        {
            // Logged first, because nothing after the next line runs.
            Log.Info("App exited.");
            // Environment.Exit ends the process with exit code 0 at once. The form's closing
            // events do not run, and any unsaved design is not asked about.
            Environment.Exit(0);
        }
    }


}
