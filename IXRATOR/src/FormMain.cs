/*
 * Acts as the main DevExpress form and implements IDesigner: OpenDesigner and HideDesigner show
 * and hide the form itself, and Instance exposes one static FormMain reference shared by all
 * callers. RefreshPropertyGrid limits property grid repaints to one per 200 ms window. It
 * refreshes at once when the window has passed and otherwise arms a lazily created
 * System.Timers.Timer that posts one trailing refresh. Both paths post the repaint through
 * BeginInvoke because the timer's Elapsed event runs on a thread-pool thread. UpdateComboNodes
 * rebuilds comboNode from the active design document's module nodes. The remaining fields hold the
 * bars, menus, dock panels, grids and editors the form works with.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using RENRITIA.Utils;
using RENRITIA.DrawLib;
using Node;

using System.Net.NetworkInformation;
using RENRITIA.Interfaces;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Resources;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Drawing;

namespace IXRATOR
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        /// <summary>
        /// Built on first use by EnableTimerRefreshPropertyGrid and reused after that. A
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so
        /// TimerTick must marshal any control access back with BeginInvoke.
        /// </summary>
        private System.Timers.Timer TimerRefreshPropertyGrid;
        /// <summary>
        /// Backing store for Instance. Because it is static, every caller sees the same reference,
        /// and it stays null until something assigns it.
        /// </summary>
        private static FormMain _instance;
        string BaseTitle;
        public bool Exiting = false;
        bool IsComboNodeChangingByCode;
        /// <summary>
        /// Skin images by name, filled by LoadSkinIconsImage.
        /// </summary>
        public Dictionary<string, Bitmap> Icons = new Dictionary<string, Bitmap>();
        bool BypassFormatValueChanged;
        /// <summary>
        /// Set by CDesignLoad while a design is being loaded.
        /// </summary>
        public static bool IsLoadingDesign;

        /// <summary>
        /// Part of IDesigner. Form.Show makes the form visible without blocking, so the call
        /// returns straight away rather than waiting for the form to close as ShowDialog would.
        /// </summary>
        public void OpenDesigner()
        {
            this.Show();
        }
        /// <summary>
        /// Form.Hide only sets Visible to false and does not dispose the form. Its controls and
        /// state stay alive, so OpenDesigner can show the same form again.
        /// </summary>
        public void HideDesigner()
        {
            this.Hide();
        }

        /// <summary>
        /// Throttles repaints with a leading refresh plus a trailing one. Example: a call at tick 0
        /// that passes the check refreshes at once and stores 0. Another call at tick 50 fails the
        /// check and arms the 200 ms timer, so the grid refreshes again about 200 ms later and the
        /// change is not lost. Callers may run on any thread, because the refresh itself is always
        /// posted to the form's thread.
        /// </summary>
        public void RefreshPropertyGrid()
        {
            // Util.IsTimeElapsed compares the stored tick count against 200. Environment.TickCount
            // counts milliseconds, which is the unit the stamp is taken in.
            if (RENRITIA.Utils.Util.IsTimeElapsed(LastTimeRefreshPropertyGrid, 200))
                {
                // A pending trailing refresh is cancelled here because the immediate refresh below
                // already shows the latest state.
                DisableTimerRefreshPropertyGrid();
                // The stamp is taken before the refresh is posted, so any further call inside the
                // next window goes down the timer branch.
                LastTimeRefreshPropertyGrid = Environment.TickCount;
                // BeginInvoke queues propertyGrid.Refresh on the thread that owns the form's
                // handle and returns without waiting. The handle must already exist, or
                // Control.BeginInvoke throws InvalidOperationException.
                this.BeginInvoke(new MethodInvoker(propertyGrid.Refresh));
            }
            else
            {
                // Inside the window the call is not dropped. It turns into the trailing refresh
                // that TimerTick delivers once the interval ends.
                EnableTimerRefreshPropertyGrid();
            }
        }

        /// <summary>
        /// The timer and its Elapsed subscription are created only once, so enabling the timer many
        /// times never attaches duplicate handlers. A second handler would make each tick post two
        /// refreshes.
        /// </summary>
        void EnableTimerRefreshPropertyGrid()
        {
            // The null check makes creation lazy. Forms that never hit the throttle never allocate
            // a timer.
            if (TimerRefreshPropertyGrid == null)
            {
                TimerRefreshPropertyGrid = new System.Timers.Timer(200);
                TimerRefreshPropertyGrid.Elapsed += new System.Timers.ElapsedEventHandler(TimerTick);
            }
            TimerRefreshPropertyGrid.Enabled = true;
        }
        /// <summary>
        /// Guarded because the timer exists only after the throttled branch has run at least once.
        /// Disabling it before then would dereference null.
        /// </summary>
        void DisableTimerRefreshPropertyGrid()
        {
            if (TimerRefreshPropertyGrid != null)
            TimerRefreshPropertyGrid.Enabled = false;
        }
        /// <summary>
        /// Runs on a thread-pool thread. The timer is switched off first so each arming gives
        /// exactly one tick, even though System.Timers.Timer repeats by default. The refresh is
        /// then handed to the UI thread. LastTimeRefreshPropertyGrid is not updated here, so the
        /// next RefreshPropertyGrid call decides from the stamp set by the last immediate refresh.
        /// </summary>
        void TimerTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            TimerRefreshPropertyGrid.Enabled = false;
            // Touching propertyGrid directly from this thread would break the rule that WinForms
            // controls are used only on their owning thread, so the refresh is posted with
            // BeginInvoke.
            this.BeginInvoke(new MethodInvoker(propertyGrid.Refresh));
        }

        /// <summary>
        /// Returns the static field as it is, with no lazy creation or locking. Callers must handle
        /// null if they read it before it is assigned.
        /// </summary>
        public static FormMain Instance
		{
			get
			{
				return _instance;
			}
        }

        /// <summary>
        /// The log line is written first because Environment.Exit ends the process at once with
        /// exit code 0. The usual form close path does not run, so nothing after this call
        /// executes.
        /// </summary>
        void ExitApp()
        {
            Log.Info("App exited.");
            Environment.Exit(0);
        }

        /// <summary>
        /// Static, so one reference is shared by every FormMain object, and it can be read without
        /// an instance.
        /// </summary>
        public static FormUpgradeManager m_FormUpgradeManager;


        /// <summary>
        /// Public and per-instance, unlike m_FormUpgradeManager above, which is static.
        /// </summary>
        public FormUpdateFirmware m_FormUpdateFirmware;
        /// <summary>
        /// Holds a delegate of type CDelegate.delegateV2ClientI, which is null until assigned.
        /// Anyone invoking it must check for null first.
        /// </summary>
        public CDelegate.delegateV2ClientI FirmwareStatusCallback;

        #region FocusDevice

        /// <summary>
        /// A string identifier that defaults to null.
        /// </summary>
        string FocusDeviceID;

        #endregion

        #region Document Manager

        /// <summary>
        /// Static and starting at 1, so its value is shared by all FormMain objects rather than
        /// kept per window.
        /// </summary>
        static int DocCount = 1;
        bool DontAskWhenCloseDesign;
        /// <summary>
        /// Holds a CTabbedMdiManager reference for this form.
        /// </summary>
        CTabbedMdiManager m_TabbedMdiManager;

        #endregion

        #region Drag And Drop

        /// <summary>
        /// A DevExpress hit-info object that records what lay under a point in a WinExplorerView.
        /// It is paired with the IsDraging flag below.
        /// </summary>
        DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo downHitInfo;
        bool IsDraging;

        #endregion

        #region ExportPowerSaveSettingForRecalltoLogic8k
        /// <summary>
        /// Holds a FormDownloadDesign reference, which is null until assigned.
        /// </summary>
        FormDownloadDesign m_formDownloadDesign;

        #endregion
        #region ShowDeviceInfo
        /// <summary>
        /// A delegate field of type CDelegate.delegateV1DeviceInfo. It is null until assigned, so
        /// it must be checked before it is invoked.
        /// </summary>
        CDelegate.delegateV1DeviceInfo ShowDeviceInfoFunc;
        #endregion

        #region WindowsMessage


        private const int WM_NCPAINT = 0x85; //WM_NCPAINT事件
        private const int WM_SIZE = 0x5;  //WM_SIZE事件 窗口改变大小
        #endregion

        #region 鼠标交互影响思维框架的范围
        /// <summary>
        /// A compile-time constant, so its value is copied into every place that uses it.
        /// </summary>
        const int MouseScrollSpeed = 100;
        #endregion

        /// <summary>
        /// Rebuilds the node list from scratch each time. "Background" always sits at index 0,
        /// followed by every CModuleNode's Module in the document's enumeration order. Example: a
        /// document holding module nodes A and B plus one non-module entry gives the items
        /// Background, A.Module and B.Module. When no design view is active, the method returns
        /// early and the current items are left untouched.
        /// </summary>
        public void UpdateComboNodes()
        {
            // Without an active view there is no document to read, so the old list is kept instead
            // of being cleared.
            if (ActiveDesignView != null)
            {
                var doc = ActiveDesignView.Document;
                // The document is walked with its enumerator directly, and each element is tested
                // below because the sequence can contain more than module nodes.
                var iterate = doc.GetEnumerator();
                // BeginUpdate holds back redraws and change notifications until EndUpdate, so the
                // Clear and the Adds reach the editor as one batch rather than one update per
                // item.
                comboNode.Properties.Items.BeginUpdate();

                // Clearing first means no stale modules from an earlier document are left behind.
                comboNode.Properties.Items.Clear();
                // This entry is added unconditionally, so the list always has at least one item,
                // even for a document with no modules.
                comboNode.Properties.Items.Add("Background");
                while (iterate.MoveNext())
                {
                    // Entries that are not CModuleNode, including nulls, are skipped and do not
                    // add items.
                    if (iterate.Current != null && iterate.Current is CModuleNode)
                    {
                        var node = iterate.Current as CModuleNode;
                        if (node != null)

                        {
                            var module = node.Module;
                            // The Module object itself is added, not a string. The editor shows
                            // its ToString text, and a selection returns the same object.
                            comboNode.Properties.Items.Add(module);
                        }
                    }
                }


                // Ends the batch opened by BeginUpdate so the rebuilt list is shown in one pass.
                comboNode.Properties.Items.EndUpdate();
            }
        }

        /// <summary>
        /// A DevExpress Bar. It and the other Bar fields are placed in the form's BarManager, whose
        /// BarDockControls (the four fields below) host docked bars along each edge.
        /// </summary>
        private DevExpress.XtraBars.Bar menuBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// BarSubItem fields act as drop-down containers for other bar items, while BarButtonItem
        /// fields raise ItemClick when pressed.
        /// </summary>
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
        /// The DockManager owns the DockPanel fields. Each panel carries its content inside a
        /// ControlContainer.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel overviewPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        /// <summary>
        /// A PropertyDescriptionControl shows the description of whichever row is focused in an
        /// associated PropertyGridControl.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarButtonItem iUndo;
        private DevExpress.XtraBars.BarButtonItem iRedo;
        private DevExpress.XtraBars.BarButtonItem iCut;
        private DevExpress.XtraBars.BarButtonItem iCopy;
        /// <summary>
        /// Public, unlike most neighbouring edit items, so code outside this class can reach it
        /// directly.
        /// </summary>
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
        /// Public so other classes can reach it. RefreshPropertyGrid and TimerTick post its Refresh
        /// through BeginInvoke so the call runs on the thread that owns the control.
        /// </summary>
        public DevExpress.XtraVerticalGrid.PropertyGridControl propertyGrid;
        /// <summary>
        /// A PersistentRepository holds RepositoryItem editors that several controls can share. It
        /// is paired here with the check and colour editors below.
        /// </summary>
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
        public DevExpress.XtraBars.Docking.DockPanel propertyPanel;
        private DevExpress.XtraBars.BarButtonItem iStartService;
        private DevExpress.XtraBars.BarButtonItem iStopService;
        private DevExpress.XtraBars.BarButtonItem iDevicesPanel;
        private DevExpress.XtraEditors.SimpleButton btnDeviceInfo;
        private DevExpress.XtraEditors.SimpleButton btnReboot;
        private DevExpress.XtraEditors.SimpleButton btnSetName;
        /// <summary>
        /// Public GridControl. Its main view, gridDeviceView, shows the columns gridColumn9 to
        /// gridColumn11 declared next.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridDevice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridDeviceView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.SimpleButton btnSetInternalIP;
        private DevExpress.XtraBars.BarSubItem mSkins;
        private DevExpress.XtraBars.Bar styleBar;
        private DevExpress.XtraBars.BarButtonItem tSkins;
        private DevExpress.XtraBars.Docking.DockPanel networkPanel;
        private DevExpress.XtraBars.Docking.ControlContainer networkPanel_Container;
        private DevExpress.XtraBars.BarButtonItem iNetworkPanel;
        /// <summary>
        /// Public ControlDeviceView, reachable from other classes.
        /// </summary>
        public ControlDeviceView DevicesView;
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerRight;
        private DevExpress.XtraBars.Docking.DockPanel libPanel;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
        /// <summary>
        /// A NavBarControl whose NavBarGroups each own a NavBarGroupControlContainer. The fields
        /// below pair each container with one GridControl and a WinExplorerView.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarControl libNavBar;
        private DevExpress.XtraNavBar.NavBarGroup ioGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer ioGroupContainer;
        private DevExpress.XtraGrid.GridControl ioGrid;
        /// <summary>
        /// A WinExplorerView is the view type whose hit-info is stored in downHitInfo.
        /// </summary>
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
        /// <summary>
        /// BarCheckItem keeps a checked state that toggles on click, unlike the BarButtonItem
        /// fields.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem iRulerBar;
        private DevExpress.XtraBars.BarSubItem mZoom;
        private DevExpress.XtraBars.BarButtonItem iContent;
        /// <summary>
        /// Public check items, so other classes can read or set their checked state.
        /// </summary>
        public DevExpress.XtraBars.BarCheckItem iGridOn;
        public DevExpress.XtraBars.BarCheckItem iSnapToGrid;
        private DevExpress.XtraBars.BarSubItem pmLayoutBackgound;
        private DevExpress.XtraBars.BarButtonItem iEditText;
        /// <summary>
        /// Public PopupMenu fields. A DevExpress PopupMenu is shown on demand, for example through
        /// ShowPopup, and lists bar items from the same BarManager.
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
        /// Public BarEditItem, which hosts an in-place editor described by a RepositoryItem. Its
        /// value is read and written through EditValue.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem tComboZoom;
        private DevExpress.XtraBars.BarCheckItem iOverview;
        /// <summary>
        /// Public COverview from the Node namespace.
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
        private DevExpress.XtraBars.BarButtonItem iGALRELOR;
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
        /// The combo box that UpdateComboNodes rebuilds. Its items are the "Background" string
        /// followed by module objects, so readers of the selected item should expect either type.
        /// </summary>
        public ControlComboBoxEdit comboNode;
        /// <summary>
        /// Public MemoEdit, a multi-line text editor that other classes can write to.
        /// </summary>
        public DevExpress.XtraEditors.MemoEdit tbCompile;
        /// <summary>
        /// A BarListItem shows its Strings collection as a list of menu entries and reports which
        /// entry was clicked.
        /// </summary>
        public DevExpress.XtraBars.BarListItem iRecentFiles;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Public BarEditItem fields for font, size and colours. Each has a matching RepositoryItem
        /// field of its editor type declared after it.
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
        /// <summary>
        /// Public BarCheckItem fields. Each keeps its own independent checked state.
        /// </summary>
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
        /// <summary>
        /// Public BarManager that owns the Bar fields and bar items above. Bar items and PopupMenus
        /// work only inside the BarManager they belong to.
        /// </summary>
        public DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem iUSBInput;
        private DevExpress.XtraBars.BarButtonItem iUSBOutput;
        private DevExpress.XtraBars.BarButtonItem iText;
        private DevExpress.XtraBars.BarButtonItem iPresetBtn;
        private DevExpress.XtraBars.BarButtonItem iGpioVolume;
        private DevExpress.XtraBars.BarButtonItem iGpioSelect;
        private DevExpress.XtraBars.BarButtonItem iGpioLogicOutput;
        /// <summary>
        /// Document objects from the Docking2010 tabbed view, one per tab.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document outputPanelDocument;
        /// <summary>
        /// A BarStaticItem shows text and does not respond as a button. It is public so other
        /// classes can update its caption.
        /// </summary>
        public DevExpress.XtraBars.BarStaticItem iCost;
        private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
        /// <summary>
        /// XtraTabbedMdiManager shows the form's MDI child windows as tabs, and the popupTabClose
        /// items below are tied to those tabs.
        /// </summary>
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
        /// <summary>
        /// A grid whose main view is gridCostView. Its columns are among the GridColumn fields
        /// declared just after it.
        /// </summary>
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
        /// Public so other classes can reach this button and the submenu that follows it.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem iSignalPathIdentifier;
        public DevExpress.XtraBars.BarSubItem mnuPersistentSignalPathIdentifier;
        /// <summary>
        /// Three public BarCheckItems. Each holds its own checked state, and nothing in this class
        /// keeps them mutually exclusive.
        /// </summary>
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
        /// <summary>
        /// AutoHideContainer holds dock panels that collapse to a tab strip along one edge, here
        /// the bottom, matching hideContainerRight for the right edge.
        /// </summary>
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerBottom;
        private DevExpress.XtraBars.BarSubItem submenuDesigner;
        private DevExpress.XtraBars.BarButtonItem menuitemDM8500Designer;
        /// <summary>
        /// Last bar item field. Like menuitemDM8500Designer above, it is a BarButtonItem that
        /// raises ItemClick and sits under the submenuDesigner sub-item declared before it.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem menuitemDM8000Designer;

    }
}
