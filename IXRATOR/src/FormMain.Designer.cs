using DevExpress.XtraBars;
namespace IXRATOR
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {
        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.menuBar = new DevExpress.XtraBars.Bar();
            this.mFile = new DevExpress.XtraBars.BarSubItem();
            this.submenuDesigner = new DevExpress.XtraBars.BarSubItem();
            this.menuitemDM8500Designer = new DevExpress.XtraBars.BarButtonItem();
            this.menuitemDM8000Designer = new DevExpress.XtraBars.BarButtonItem();
            this.iNew = new DevExpress.XtraBars.BarButtonItem();
            this.iOpen = new DevExpress.XtraBars.BarButtonItem();
            this.iClose = new DevExpress.XtraBars.BarButtonItem();
            this.iCloseAllWindow = new DevExpress.XtraBars.BarButtonItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.iPrint = new DevExpress.XtraBars.BarButtonItem();
            this.iPrintPreview = new DevExpress.XtraBars.BarButtonItem();
            this.mRecentFiles = new DevExpress.XtraBars.BarSubItem();
            this.iRecentFiles = new DevExpress.XtraBars.BarListItem();
            this.iExit = new DevExpress.XtraBars.BarButtonItem();
            this.mEdit = new DevExpress.XtraBars.BarSubItem();
            this.iCopy = new DevExpress.XtraBars.BarButtonItem();
            this.iCut = new DevExpress.XtraBars.BarButtonItem();
            this.iPaste = new DevExpress.XtraBars.BarButtonItem();
            this.iCopyDSP = new DevExpress.XtraBars.BarButtonItem();
            this.iPasteDSP = new DevExpress.XtraBars.BarButtonItem();
            this.iDuplicate = new DevExpress.XtraBars.BarButtonItem();
            this.iDelete = new DevExpress.XtraBars.BarButtonItem();
            this.iSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.iEditText = new DevExpress.XtraBars.BarButtonItem();
            this.iParameters = new DevExpress.XtraBars.BarButtonItem();
            this.iControlDialog = new DevExpress.XtraBars.BarButtonItem();
            this.iSignalPathIdentifier = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPersistentSignalPathIdentifier = new DevExpress.XtraBars.BarSubItem();
            this.iSignalPathNormalMode = new DevExpress.XtraBars.BarCheckItem();
            this.iSignalPathLockedMode = new DevExpress.XtraBars.BarCheckItem();
            this.iSignalPathOff = new DevExpress.XtraBars.BarCheckItem();
            this.mView = new DevExpress.XtraBars.BarSubItem();
            this.mToolbars = new DevExpress.XtraBars.BarSubItem();
            this.barToolbarsListItem1 = new DevExpress.XtraBars.BarToolbarsListItem();
            this.iLibPanel = new DevExpress.XtraBars.BarButtonItem();
            this.iDevicesPanel = new DevExpress.XtraBars.BarButtonItem();
            this.iNetworkPanel = new DevExpress.XtraBars.BarButtonItem();
            this.iPropertyPanel = new DevExpress.XtraBars.BarButtonItem();
            this.iOutputPanel = new DevExpress.XtraBars.BarButtonItem();
            this.iOverview = new DevExpress.XtraBars.BarCheckItem();
            this.iPowerUsage = new DevExpress.XtraBars.BarButtonItem();
            this.iRestoreDefaultLayout = new DevExpress.XtraBars.BarButtonItem();
            this.mSystem = new DevExpress.XtraBars.BarSubItem();
            this.mNetwork = new DevExpress.XtraBars.BarSubItem();
            this.iStartService = new DevExpress.XtraBars.BarButtonItem();
            this.iStopService = new DevExpress.XtraBars.BarButtonItem();
            this.mOpenDeviceDesign = new DevExpress.XtraBars.BarSubItem();
            this.iCompile = new DevExpress.XtraBars.BarButtonItem();
            this.iDownloadDesign = new DevExpress.XtraBars.BarButtonItem();
            this.iEnterEditingMode = new DevExpress.XtraBars.BarButtonItem();
            this.iOption = new DevExpress.XtraBars.BarButtonItem();
            this.iUpgradeManager = new DevExpress.XtraBars.BarButtonItem();
            this.mModules = new DevExpress.XtraBars.BarSubItem();
            this.mInputOutput = new DevExpress.XtraBars.BarSubItem();
            this.iGALRELOR = new DevExpress.XtraBars.BarButtonItem();
            this.iAEC = new DevExpress.XtraBars.BarButtonItem();
            this.iUltraNetIn = new DevExpress.XtraBars.BarButtonItem();
            this.iUSBInput = new DevExpress.XtraBars.BarButtonItem();
            this.iUSBOutput = new DevExpress.XtraBars.BarButtonItem();
            this.iDanteIn = new DevExpress.XtraBars.BarButtonItem();
            this.iDanteOut = new DevExpress.XtraBars.BarButtonItem();
            this.iText = new DevExpress.XtraBars.BarButtonItem();
            this.mMixers = new DevExpress.XtraBars.BarSubItem();
            this.iAutoMixer = new DevExpress.XtraBars.BarButtonItem();
            this.iGainSharingAutoMixer = new DevExpress.XtraBars.BarButtonItem();
            this.iStandardMixer = new DevExpress.XtraBars.BarButtonItem();
            this.iMatrixMixer = new DevExpress.XtraBars.BarButtonItem();
            this.iMatrixMixerDelay = new DevExpress.XtraBars.BarButtonItem();
            this.iRoomCombiner = new DevExpress.XtraBars.BarButtonItem();
            this.mEqualizers = new DevExpress.XtraBars.BarSubItem();
            this.iParametricEQ = new DevExpress.XtraBars.BarButtonItem();
            this.iOctave13 = new DevExpress.XtraBars.BarButtonItem();
            this.iOctave23 = new DevExpress.XtraBars.BarButtonItem();
            this.iOctave1 = new DevExpress.XtraBars.BarButtonItem();
            this.iFeedback = new DevExpress.XtraBars.BarButtonItem();
            this.mFilters = new DevExpress.XtraBars.BarSubItem();
            this.iHighPass24 = new DevExpress.XtraBars.BarButtonItem();
            this.iHighPass48 = new DevExpress.XtraBars.BarButtonItem();
            this.iLowPass24 = new DevExpress.XtraBars.BarButtonItem();
            this.iLowPass48 = new DevExpress.XtraBars.BarButtonItem();
            this.iHighShelf = new DevExpress.XtraBars.BarButtonItem();
            this.iLowShelf = new DevExpress.XtraBars.BarButtonItem();
            this.iAllPass = new DevExpress.XtraBars.BarButtonItem();
            this.mCrossovers = new DevExpress.XtraBars.BarSubItem();
            this.i2Way24 = new DevExpress.XtraBars.BarButtonItem();
            this.i2Way48 = new DevExpress.XtraBars.BarButtonItem();
            this.i3Way24 = new DevExpress.XtraBars.BarButtonItem();
            this.i3Way48 = new DevExpress.XtraBars.BarButtonItem();
            this.i4Way24 = new DevExpress.XtraBars.BarButtonItem();
            this.i4Way48 = new DevExpress.XtraBars.BarButtonItem();
            this.mDynamics = new DevExpress.XtraBars.BarSubItem();
            this.iLeveler = new DevExpress.XtraBars.BarButtonItem();
            this.iCompLimiter = new DevExpress.XtraBars.BarButtonItem();
            this.iDucker = new DevExpress.XtraBars.BarButtonItem();
            this.iNoiseGate = new DevExpress.XtraBars.BarButtonItem();
            this.iANC = new DevExpress.XtraBars.BarButtonItem();
            this.iAgc = new DevExpress.XtraBars.BarButtonItem();
            this.mRouters = new DevExpress.XtraBars.BarSubItem();
            this.iRouter = new DevExpress.XtraBars.BarButtonItem();
            this.iSourceSelection = new DevExpress.XtraBars.BarButtonItem();
            this.mDelays = new DevExpress.XtraBars.BarSubItem();
            this.iDelay5 = new DevExpress.XtraBars.BarButtonItem();
            this.iDelay10 = new DevExpress.XtraBars.BarButtonItem();
            this.iDelay50 = new DevExpress.XtraBars.BarButtonItem();
            this.iDelay100 = new DevExpress.XtraBars.BarButtonItem();
            this.iDelay500 = new DevExpress.XtraBars.BarButtonItem();
            this.iDelay1000 = new DevExpress.XtraBars.BarButtonItem();
            this.iDelay2000 = new DevExpress.XtraBars.BarButtonItem();
            this.mControls = new DevExpress.XtraBars.BarSubItem();
            this.iLevel = new DevExpress.XtraBars.BarButtonItem();
            this.iLevelIncDec = new DevExpress.XtraBars.BarButtonItem();
            this.iInvert = new DevExpress.XtraBars.BarButtonItem();
            this.iMute = new DevExpress.XtraBars.BarButtonItem();
            this.iLogicGate = new DevExpress.XtraBars.BarButtonItem();
            this.iLogicDelay = new DevExpress.XtraBars.BarButtonItem();
            this.iPresetBtn = new DevExpress.XtraBars.BarButtonItem();
            this.iGpioVolume = new DevExpress.XtraBars.BarButtonItem();
            this.iGpioSelect = new DevExpress.XtraBars.BarButtonItem();
            this.iGpioLogicOutput = new DevExpress.XtraBars.BarButtonItem();
            this.iCP8000 = new DevExpress.XtraBars.BarButtonItem();
            this.iCPE8000 = new DevExpress.XtraBars.BarButtonItem();
            this.iCommandString = new DevExpress.XtraBars.BarButtonItem();
            this.mMeters = new DevExpress.XtraBars.BarSubItem();
            this.iSignalPresent = new DevExpress.XtraBars.BarButtonItem();
            this.iPeak = new DevExpress.XtraBars.BarButtonItem();
            this.iRMS = new DevExpress.XtraBars.BarButtonItem();
            this.iLogicMeter = new DevExpress.XtraBars.BarButtonItem();
            this.mGenerators = new DevExpress.XtraBars.BarSubItem();
            this.iTone = new DevExpress.XtraBars.BarButtonItem();
            this.iPink = new DevExpress.XtraBars.BarButtonItem();
            this.iWhite = new DevExpress.XtraBars.BarButtonItem();
            this.mSpeciality = new DevExpress.XtraBars.BarSubItem();
            this.iPassThroughIn = new DevExpress.XtraBars.BarButtonItem();
            this.iPassThroughOut = new DevExpress.XtraBars.BarButtonItem();
            this.mPreset = new DevExpress.XtraBars.BarSubItem();
            this.iPresetManager = new DevExpress.XtraBars.BarButtonItem();
            this.mLayout = new DevExpress.XtraBars.BarSubItem();
            this.iRulerBar = new DevExpress.XtraBars.BarCheckItem();
            this.iGridOn = new DevExpress.XtraBars.BarCheckItem();
            this.iSnapToGrid = new DevExpress.XtraBars.BarCheckItem();
            this.mZoom = new DevExpress.XtraBars.BarSubItem();
            this.iZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.iZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.iZoom1 = new DevExpress.XtraBars.BarButtonItem();
            this.iZoomFit = new DevExpress.XtraBars.BarButtonItem();
            this.mZoomTo = new DevExpress.XtraBars.BarSubItem();
            this.iZoom50 = new DevExpress.XtraBars.BarButtonItem();
            this.iZoom75 = new DevExpress.XtraBars.BarButtonItem();
            this.iZoom100 = new DevExpress.XtraBars.BarButtonItem();
            this.iZoom125 = new DevExpress.XtraBars.BarButtonItem();
            this.iZoom150 = new DevExpress.XtraBars.BarButtonItem();
            this.iZoom175 = new DevExpress.XtraBars.BarButtonItem();
            this.iZoom200 = new DevExpress.XtraBars.BarButtonItem();
            this.mOrder = new DevExpress.XtraBars.BarSubItem();
            this.iBringFront = new DevExpress.XtraBars.BarButtonItem();
            this.iSendBack = new DevExpress.XtraBars.BarButtonItem();
            this.iBringForward = new DevExpress.XtraBars.BarButtonItem();
            this.iSendBackward = new DevExpress.XtraBars.BarButtonItem();
            this.mPack = new DevExpress.XtraBars.BarSubItem();
            this.iPackLeft = new DevExpress.XtraBars.BarButtonItem();
            this.iPackRight = new DevExpress.XtraBars.BarButtonItem();
            this.iPackTop = new DevExpress.XtraBars.BarButtonItem();
            this.iPackBottom = new DevExpress.XtraBars.BarButtonItem();
            this.mAlign = new DevExpress.XtraBars.BarSubItem();
            this.iAlignLeft = new DevExpress.XtraBars.BarButtonItem();
            this.iAlignRight = new DevExpress.XtraBars.BarButtonItem();
            this.iAlignTop = new DevExpress.XtraBars.BarButtonItem();
            this.iAlignBottom = new DevExpress.XtraBars.BarButtonItem();
            this.iHorzCenter = new DevExpress.XtraBars.BarButtonItem();
            this.iVertMiddle = new DevExpress.XtraBars.BarButtonItem();
            this.mSpace = new DevExpress.XtraBars.BarSubItem();
            this.iSpaceAcross = new DevExpress.XtraBars.BarButtonItem();
            this.iSpaceDown = new DevExpress.XtraBars.BarButtonItem();
            this.iSpaceHorizontal = new DevExpress.XtraBars.BarButtonItem();
            this.iSpaceVertical = new DevExpress.XtraBars.BarButtonItem();
            this.mCenter = new DevExpress.XtraBars.BarSubItem();
            this.iCenterBoth = new DevExpress.XtraBars.BarButtonItem();
            this.iCenterHorizontal = new DevExpress.XtraBars.BarButtonItem();
            this.iCenterVertical = new DevExpress.XtraBars.BarButtonItem();
            this.mSame = new DevExpress.XtraBars.BarSubItem();
            this.iSameBoth = new DevExpress.XtraBars.BarButtonItem();
            this.iSameWidth = new DevExpress.XtraBars.BarButtonItem();
            this.iSameHeight = new DevExpress.XtraBars.BarButtonItem();
            this.mWindow = new DevExpress.XtraBars.BarSubItem();
            this.iCloseWindow = new DevExpress.XtraBars.BarButtonItem();
            this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.mHelp = new DevExpress.XtraBars.BarSubItem();
            this.iContent = new DevExpress.XtraBars.BarButtonItem();
            this.iAbout = new DevExpress.XtraBars.BarButtonItem();
            this.iFactoryTest = new DevExpress.XtraBars.BarButtonItem();
            this.standardBar = new DevExpress.XtraBars.Bar();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.iStatusbarDeviceList = new DevExpress.XtraBars.BarSubItem();
            this.iCost = new DevExpress.XtraBars.BarStaticItem();
            this.styleBar = new DevExpress.XtraBars.Bar();
            this.layoutBar = new DevExpress.XtraBars.Bar();
            this.tComboZoom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.systemBar = new DevExpress.XtraBars.Bar();
            this.barModules = new DevExpress.XtraBars.Bar();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.iFont = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.iFontSize = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.iBold = new DevExpress.XtraBars.BarCheckItem();
            this.iItalic = new DevExpress.XtraBars.BarCheckItem();
            this.iUnderline = new DevExpress.XtraBars.BarCheckItem();
            this.iLeft = new DevExpress.XtraBars.BarCheckItem();
            this.iCenter = new DevExpress.XtraBars.BarCheckItem();
            this.iRight = new DevExpress.XtraBars.BarCheckItem();
            this.iForeColor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.iBackgroundColor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.iTextColor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.iBorderColor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager();
            this.hideContainerRight = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.networkPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.networkPanel_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.DevicesView = new IXRATOR.ControlDeviceView();
            this.propertyPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboNode = new IXRATOR.ControlComboBoxEdit();
            this.propertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.overviewPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.Overview = new Node.COverview();
            this.hideContainerBottom = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.devicesPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridDevice = new DevExpress.XtraGrid.GridControl();
            this.gridDeviceView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnSetPort = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeviceProtection = new DevExpress.XtraEditors.SimpleButton();
            this.btnReboot = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetInternalIP = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetName = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenDesign = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeviceInfo = new DevExpress.XtraEditors.SimpleButton();
            this.outputPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.tbCompile = new DevExpress.XtraEditors.MemoEdit();
            this.powerUsagePanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer_powerUsage = new DevExpress.XtraBars.Docking.ControlContainer();
            this.gridCostDetail = new DevExpress.XtraGrid.GridControl();
            this.gridCostView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.libPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.libNavBar = new DevExpress.XtraNavBar.NavBarControl();
            this.ioGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.ioGroupContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.ioGrid = new DevExpress.XtraGrid.GridControl();
            this.ioView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer13 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.mixersGrid = new DevExpress.XtraGrid.GridControl();
            this.mixersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer14 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.equalizersGrid = new DevExpress.XtraGrid.GridControl();
            this.equalizersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer15 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.filtersGrid = new DevExpress.XtraGrid.GridControl();
            this.filtersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer16 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.crossoversGrid = new DevExpress.XtraGrid.GridControl();
            this.crossoversView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer17 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.dynamicsGrid = new DevExpress.XtraGrid.GridControl();
            this.dynamicsView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer18 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.routersGrid = new DevExpress.XtraGrid.GridControl();
            this.routersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer19 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.delaysGrid = new DevExpress.XtraGrid.GridControl();
            this.delaysView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer20 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.controlsGrid = new DevExpress.XtraGrid.GridControl();
            this.controlsView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer21 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.metersGrid = new DevExpress.XtraGrid.GridControl();
            this.metersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer22 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.generatorsGrid = new DevExpress.XtraGrid.GridControl();
            this.generatorsView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.specialityGrid = new DevExpress.XtraGrid.GridControl();
            this.specialityView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.mixersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.equalizersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.filtersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.crossoversGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.dynamicsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.routersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.delaysGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.controlsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.metersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.generatorsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.specialityGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.iExport = new DevExpress.XtraBars.BarSubItem();
            this.iUndo = new DevExpress.XtraBars.BarButtonItem();
            this.iRedo = new DevExpress.XtraBars.BarButtonItem();
            this.mSkins = new DevExpress.XtraBars.BarSubItem();
            this.tSkins = new DevExpress.XtraBars.BarButtonItem();
            this.pmLayoutBackgound = new DevExpress.XtraBars.BarSubItem();
            this.pmLayoutModule = new DevExpress.XtraBars.BarSubItem();
            this.iPastePopup = new DevExpress.XtraBars.BarButtonItem();
            this.iProperties = new DevExpress.XtraBars.BarButtonItem();
            this.pmEdit = new DevExpress.XtraBars.BarSubItem();
            this.pShowDesign = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceInfo = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceDelete = new DevExpress.XtraBars.BarButtonItem();
            this.mDeviceOrder = new DevExpress.XtraBars.BarSubItem();
            this.pDeviceBringFront = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceSendBack = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceBringForward = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceSendBackward = new DevExpress.XtraBars.BarButtonItem();
            this.mDeviceZoom = new DevExpress.XtraBars.BarSubItem();
            this.pDeviceZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceZoom1 = new DevExpress.XtraBars.BarButtonItem();
            this.pDeviceZoomFit = new DevExpress.XtraBars.BarButtonItem();
            this.iOpenDesign = new DevExpress.XtraBars.BarButtonItem();
            this.iGetDeviceInfo = new DevExpress.XtraBars.BarButtonItem();
            this.iSetDeviceName = new DevExpress.XtraBars.BarButtonItem();
            this.iSetInternalIP = new DevExpress.XtraBars.BarButtonItem();
            this.pSetSerialPort = new DevExpress.XtraBars.BarButtonItem();
            this.iReboot = new DevExpress.XtraBars.BarButtonItem();
            this.iMiniRestore = new DevExpress.XtraBars.BarButtonItem();
            this.iMiniClose = new DevExpress.XtraBars.BarButtonItem();
            this.pTabClose = new DevExpress.XtraBars.BarButtonItem();
            this.pCloseAllButThis = new DevExpress.XtraBars.BarButtonItem();
            this.pCloseAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.iDeviceProtection = new DevExpress.XtraBars.BarButtonItem();
            this.iUserManager = new DevExpress.XtraBars.BarButtonItem();
            this.iLogin = new DevExpress.XtraBars.BarButtonItem();
            this.iLogout = new DevExpress.XtraBars.BarButtonItem();
            this.iChangePwd = new DevExpress.XtraBars.BarButtonItem();
            this.iResetPwd = new DevExpress.XtraBars.BarButtonItem();
            this.iConnect = new DevExpress.XtraBars.BarButtonItem();
            this.iDisconnect = new DevExpress.XtraBars.BarButtonItem();
            this.persistentRepository = new DevExpress.XtraEditors.Repository.PersistentRepository();
            this.popupBackground = new DevExpress.XtraBars.PopupMenu();
            this.document1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
            this.outputPanelDocument = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
            this.popupModule = new DevExpress.XtraBars.PopupMenu();
            this.popupLine = new DevExpress.XtraBars.PopupMenu();
            this.popupDeviceBackground = new DevExpress.XtraBars.PopupMenu();
            this.popupDeviceNode = new DevExpress.XtraBars.PopupMenu();
            this.popupDeviceLine = new DevExpress.XtraBars.PopupMenu();
            this.popupDeviceList = new DevExpress.XtraBars.PopupMenu();
            this.popupMiniWindow = new DevExpress.XtraBars.PopupMenu();
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager();
            this.popupTabClose = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.hideContainerRight.SuspendLayout();
            this.networkPanel.SuspendLayout();
            this.networkPanel_Container.SuspendLayout();
            this.propertyPanel.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboNode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            this.overviewPanel.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            this.hideContainerBottom.SuspendLayout();
            this.devicesPanel.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            this.outputPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompile.Properties)).BeginInit();
            this.powerUsagePanel.SuspendLayout();
            this.controlContainer_powerUsage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCostDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCostView)).BeginInit();
            this.libPanel.SuspendLayout();
            this.controlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.libNavBar)).BeginInit();
            this.libNavBar.SuspendLayout();
            this.ioGroupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ioGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ioView)).BeginInit();
            this.navBarGroupControlContainer13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mixersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mixersView)).BeginInit();
            this.navBarGroupControlContainer14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equalizersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.equalizersView)).BeginInit();
            this.navBarGroupControlContainer15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filtersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersView)).BeginInit();
            this.navBarGroupControlContainer16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crossoversGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossoversView)).BeginInit();
            this.navBarGroupControlContainer17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dynamicsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynamicsView)).BeginInit();
            this.navBarGroupControlContainer18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.routersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routersView)).BeginInit();
            this.navBarGroupControlContainer19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delaysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaysView)).BeginInit();
            this.navBarGroupControlContainer20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controlsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlsView)).BeginInit();
            this.navBarGroupControlContainer21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.metersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metersView)).BeginInit();
            this.navBarGroupControlContainer22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.generatorsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generatorsView)).BeginInit();
            this.navBarGroupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.specialityGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialityView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputPanelDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMiniWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupTabClose)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.menuBar,
            this.standardBar,
            this.statusBar,
            this.styleBar,
            this.layoutBar,
            this.systemBar,
            this.barModules,
            this.bar1});
            this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Menu", new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970")),
            new DevExpress.XtraBars.BarManagerCategory("File", new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14")),
            new DevExpress.XtraBars.BarManagerCategory("Edit", new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0")),
            new DevExpress.XtraBars.BarManagerCategory("View", new System.Guid("04866395-715f-45f0-ae70-c202d89666d3")),
            new DevExpress.XtraBars.BarManagerCategory("Modules", new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c")),
            new DevExpress.XtraBars.BarManagerCategory("System", new System.Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9")),
            new DevExpress.XtraBars.BarManagerCategory("Preset", new System.Guid("e9f09239-0231-4b84-ab04-85e0c1050e26")),
            new DevExpress.XtraBars.BarManagerCategory("Layout", new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404")),
            new DevExpress.XtraBars.BarManagerCategory("Window", new System.Guid("15ae6b0c-511f-41dc-bf34-4ae4771dfd3c")),
            new DevExpress.XtraBars.BarManagerCategory("Help", new System.Guid("1a1f510e-ff2a-420c-a65f-58eb243827bc")),
            new DevExpress.XtraBars.BarManagerCategory("Statusbar", new System.Guid("a02a0235-621d-476e-bab6-aaf07eabb851")),
            new DevExpress.XtraBars.BarManagerCategory("Toolbar", new System.Guid("22c514ed-169e-4dc3-9080-de181433f576")),
            new DevExpress.XtraBars.BarManagerCategory("Devices", new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990")),
            new DevExpress.XtraBars.BarManagerCategory("PopupMenu", new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9")),
            new DevExpress.XtraBars.BarManagerCategory("Format", new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134")),
            new DevExpress.XtraBars.BarManagerCategory("DeviceList", new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5")),
            new DevExpress.XtraBars.BarManagerCategory("MiniWindow", new System.Guid("73d128a2-40d0-45e8-bf4a-fb1e0eb5e3ff")),
            new DevExpress.XtraBars.BarManagerCategory("Factory", new System.Guid("ea4be997-b4b9-48fc-9efa-2ebe05bd7dc1")),
            new DevExpress.XtraBars.BarManagerCategory("TabClose", new System.Guid("21ed61c1-4db8-4970-8e5c-435b96ad9697")),
            new DevExpress.XtraBars.BarManagerCategory("Line", new System.Guid("608c95d8-82ff-4bcd-a854-f663b21a1683"))});
            this.barManager.Controller = this.barAndDockingController;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mFile,
            this.submenuDesigner,
            this.menuitemDM8500Designer,
            this.menuitemDM8000Designer,
            this.iNew,
            this.iOpen,
            this.iClose,
            this.iSave,
            this.iSaveAs,
            this.iAbout,
            this.mEdit,
            this.mView,
            this.mModules,
            this.mSystem,
            this.mLayout,
            this.mWindow,
            this.mHelp,
            this.iExport,
            this.mNetwork,
            this.iStartService,
            this.iStopService,
            this.mOpenDeviceDesign,
            this.iCompile,
            this.iDownloadDesign,
            this.iPrint,
            this.iPrintPreview,
            this.mRecentFiles,
            this.iRecentFiles,
            this.iExit,
            this.iUndo,
            this.iRedo,
            this.iEditText,
            this.iCopy,
            this.iCut,
            this.iPaste,
            this.iCopyDSP,
            this.iPasteDSP,
            this.iDuplicate,
            this.iDelete,
            this.iSelectAll,
            this.iParameters,
            this.iControlDialog,
            this.mSkins,
            this.tSkins,
            this.mToolbars,
            this.barToolbarsListItem1,
            this.iRulerBar,
            this.iGridOn,
            this.iSnapToGrid,
            this.mOrder,
            this.iBringFront,
            this.iSendBack,
            this.iBringForward,
            this.iSendBackward,
            this.mZoom,
            this.iZoomIn,
            this.iZoomOut,
            this.iZoom1,
            this.iZoomFit,
            this.mZoomTo,
            this.iZoom50,
            this.iZoom75,
            this.iZoom100,
            this.iZoom125,
            this.iZoom150,
            this.iZoom175,
            this.iZoom200,
            this.iLibPanel,
            this.mInputOutput,
            this.iGALRELOR,
            this.iAEC,
            this.iUltraNetIn,
            this.iUSBInput,
            this.iUSBOutput,
            this.iDanteIn,
            this.iDanteOut,
            this.iText,
            this.iEnterEditingMode,
            this.iOption,
            this.mPack,
            this.iPackLeft,
            this.iPackRight,
            this.iPackTop,
            this.iPackBottom,
            this.mAlign,
            this.iAlignLeft,
            this.iAlignRight,
            this.iAlignTop,
            this.iAlignBottom,
            this.mSpace,
            this.iSpaceAcross,
            this.iSpaceDown,
            this.iSpaceHorizontal,
            this.iSpaceVertical,
            this.mCenter,
            this.iCenterBoth,
            this.iCenterVertical,
            this.iCenterHorizontal,
            this.iVertMiddle,
            this.iHorzCenter,
            this.mSame,
            this.iCloseWindow,
            this.iCloseAllWindow,
            this.iSameBoth,
            this.iSameWidth,
            this.iSameHeight,
            this.iStatusbarDeviceList,
            this.iDevicesPanel,
            this.iNetworkPanel,
            this.iPropertyPanel,
            this.iOutputPanel,
            this.iContent,
            this.pmLayoutBackgound,
            this.pmLayoutModule,
            this.iPastePopup,
            this.iProperties,
            this.pmEdit,
            this.pShowDesign,
            this.pDeviceInfo,
            this.pDeviceSelectAll,
            this.pDeviceDelete,
            this.mDeviceOrder,
            this.pDeviceBringFront,
            this.pDeviceSendBack,
            this.pDeviceBringForward,
            this.pDeviceSendBackward,
            this.mDeviceZoom,
            this.pDeviceZoomIn,
            this.pDeviceZoomOut,
            this.pDeviceZoom1,
            this.pDeviceZoomFit,
            this.tComboZoom,
            this.iOverview,
            this.mMixers,
            this.iAutoMixer,
            this.iGainSharingAutoMixer,
            this.iStandardMixer,
            this.iMatrixMixer,
            this.iMatrixMixerDelay,
            this.iRoomCombiner,
            this.mEqualizers,
            this.iParametricEQ,
            this.iOctave13,
            this.iOctave23,
            this.iOctave1,
            this.iFeedback,
            this.mFilters,
            this.iHighPass24,
            this.iHighPass48,
            this.iLowPass24,
            this.iLowPass48,
            this.iHighShelf,
            this.iLowShelf,
            this.iAllPass,
            this.mCrossovers,
            this.i2Way24,
            this.i2Way48,
            this.i3Way24,
            this.i3Way48,
            this.i4Way24,
            this.i4Way48,
            this.mDynamics,
            this.iLeveler,
            this.iCompLimiter,
            this.iDucker,
            this.iNoiseGate,
            this.iANC,
            this.iAgc,
            this.mRouters,
            this.iRouter,
            this.iSourceSelection,
            this.mDelays,
            this.iDelay5,
            this.iDelay10,
            this.iDelay50,
            this.iDelay100,
            this.iDelay500,
            this.iDelay1000,
            this.iDelay2000,
            this.mControls,
            this.iLevel,
            this.iLevelIncDec,
            this.iInvert,
            this.iMute,
            this.iLogicGate,
            this.iLogicDelay,
            this.iPresetBtn,
            this.iGpioVolume,
            this.iGpioSelect,
            this.iGpioLogicOutput,
            this.iCP8000,
            this.iCPE8000,
            this.iCommandString,
            this.mMeters,
            this.iSignalPresent,
            this.iPeak,
            this.iRMS,
            this.iLogicMeter,
            this.mGenerators,
            this.iTone,
            this.iPink,
            this.iWhite,
            this.iFont,
            this.iFontSize,
            this.iBold,
            this.iItalic,
            this.iUnderline,
            this.iLeft,
            this.iCenter,
            this.iRight,
            this.iBackgroundColor,
            this.iForeColor,
            this.iTextColor,
            this.iBorderColor,
            this.mPreset,
            this.iPresetManager,
            this.iUpgradeManager,
            this.iOpenDesign,
            this.iGetDeviceInfo,
            this.iSetDeviceName,
            this.iSetInternalIP,
            this.pSetSerialPort,
            this.iReboot,
            this.iMiniRestore,
            this.iMiniClose,
            this.iRestoreDefaultLayout,
            this.iCost,
            this.barMdiChildrenListItem1,
            this.iFactoryTest,
            this.pTabClose,
            this.pCloseAllButThis,
            this.pCloseAll,
            this.iPowerUsage,
            this.barButtonItem1,
            this.iDeviceProtection,
            this.iUserManager,
            this.iLogin,
            this.iLogout,
            this.iChangePwd,
            this.iResetPwd,
            this.iSignalPathIdentifier,
            this.mnuPersistentSignalPathIdentifier,
            this.iSignalPathNormalMode,
            this.iSignalPathLockedMode,
            this.iSignalPathOff,
            this.mSpeciality,
            this.iPassThroughIn,
            this.iPassThroughOut,
            this.iConnect,
            this.iDisconnect});
            this.barManager.MainMenu = this.menuBar;
            this.barManager.MaxItemId = 364;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemFontEdit1,
            this.repositoryItemComboBox2,
            this.repositoryItemColorEdit2,
            this.repositoryItemColorEdit3,
            this.repositoryItemColorEdit4,
            this.repositoryItemColorEdit5});
            this.barManager.ShowFullMenus = true;
            this.barManager.StatusBar = this.statusBar;
            // 
            // menuBar
            // 
            this.menuBar.BarName = "Main menu";
            this.menuBar.DockCol = 0;
            this.menuBar.DockRow = 0;
            this.menuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.menuBar.FloatLocation = new System.Drawing.Point(263, 219);
            this.menuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.mEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mSystem),
            new DevExpress.XtraBars.LinkPersistInfo(this.mModules),
            new DevExpress.XtraBars.LinkPersistInfo(this.mPreset),
            new DevExpress.XtraBars.LinkPersistInfo(this.mLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.mWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.mHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.iFactoryTest)});
            this.menuBar.OptionsBar.AllowQuickCustomization = false;
            this.menuBar.OptionsBar.DrawDragBorder = false;
            this.menuBar.OptionsBar.MultiLine = true;
            this.menuBar.OptionsBar.UseWholeRow = true;
            this.menuBar.Text = "Main menu";
            // 
            // mFile
            // 
            this.mFile.Caption = "&File";
            this.mFile.CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            this.mFile.Id = 0;
            this.mFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.submenuDesigner),
            new DevExpress.XtraBars.LinkPersistInfo(this.iNew, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.iClose, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCloseAllWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPrintPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.mRecentFiles, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iExit, true)});
            this.mFile.Name = "mFile";
            // 
            // submenuDesigner
            // 
            this.submenuDesigner.Caption = "Designer";
            this.submenuDesigner.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.submenuDesigner.Hint = "Switch between JALLAZO and GALRELOR Designer";
            this.submenuDesigner.Id = 356;
            this.submenuDesigner.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemDM8500Designer),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemDM8000Designer)});
            this.submenuDesigner.Name = "submenuDesigner";
            // 
            // menuitemDM8500Designer
            // 
            this.menuitemDM8500Designer.Caption = "JALLAZO";
            this.menuitemDM8500Designer.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.menuitemDM8500Designer.Id = 361;
            this.menuitemDM8500Designer.Name = "menuitemDM8500Designer";
            this.menuitemDM8500Designer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuitemDM8500Designer_ItemClick);
            // 
            // menuitemDM8000Designer
            // 
            this.menuitemDM8000Designer.Caption = "GALRELOR";
            this.menuitemDM8000Designer.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.menuitemDM8000Designer.Glyph = global::IXRATOR.Properties.Resources.apply_16x16;
            this.menuitemDM8000Designer.Id = 362;
            this.menuitemDM8000Designer.Name = "menuitemDM8000Designer";
            // 
            // iNew
            // 
            this.iNew.Caption = "&New";
            this.iNew.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iNew.Glyph = global::IXRATOR.Properties.Resources._new;
            this.iNew.Id = 6;
            this.iNew.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.iNew.Name = "iNew";
            this.iNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNew_ItemClick);
            // 
            // iOpen
            // 
            this.iOpen.Caption = "&Open...";
            this.iOpen.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iOpen.Glyph = global::IXRATOR.Properties.Resources.open;
            this.iOpen.Id = 4;
            this.iOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.iOpen.Name = "iOpen";
            this.iOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOpen_ItemClick);
            // 
            // iClose
            // 
            this.iClose.Caption = "&Close";
            this.iClose.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iClose.Enabled = false;
            this.iClose.Id = 5;
            this.iClose.Name = "iClose";
            this.iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iClose_ItemClick);
            // 
            // iCloseAllWindow
            // 
            this.iCloseAllWindow.Caption = "Close A&ll";
            this.iCloseAllWindow.CategoryGuid = new System.Guid("15ae6b0c-511f-41dc-bf34-4ae4771dfd3c");
            this.iCloseAllWindow.Enabled = false;
            this.iCloseAllWindow.Id = 97;
            this.iCloseAllWindow.Name = "iCloseAllWindow";
            this.iCloseAllWindow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCloseAllWindow_ItemClick);
            // 
            // iSave
            // 
            this.iSave.Caption = "&Save";
            this.iSave.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iSave.Enabled = false;
            this.iSave.Glyph = global::IXRATOR.Properties.Resources.save;
            this.iSave.Id = 7;
            this.iSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.iSave.Name = "iSave";
            this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            // 
            // iSaveAs
            // 
            this.iSaveAs.Caption = "Save &As...";
            this.iSaveAs.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iSaveAs.Enabled = false;
            this.iSaveAs.Id = 8;
            this.iSaveAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.S)));
            this.iSaveAs.Name = "iSaveAs";
            this.iSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSaveAs_ItemClick);
            // 
            // iPrint
            // 
            this.iPrint.Caption = "&Print...";
            this.iPrint.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iPrint.Enabled = false;
            this.iPrint.Glyph = global::IXRATOR.Properties.Resources.print;
            this.iPrint.Id = 24;
            this.iPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.iPrint.Name = "iPrint";
            this.iPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPrint_ItemClick);
            // 
            // iPrintPreview
            // 
            this.iPrintPreview.Caption = "Print Pre&view";
            this.iPrintPreview.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iPrintPreview.Enabled = false;
            this.iPrintPreview.Id = 25;
            this.iPrintPreview.Name = "iPrintPreview";
            this.iPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPrintPreview_ItemClick);
            // 
            // mRecentFiles
            // 
            this.mRecentFiles.Caption = "Recent Files";
            this.mRecentFiles.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.mRecentFiles.Id = 26;
            this.mRecentFiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iRecentFiles)});
            this.mRecentFiles.Name = "mRecentFiles";
            // 
            // iRecentFiles
            // 
            this.iRecentFiles.Caption = "Recent Files";
            this.iRecentFiles.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iRecentFiles.Id = 269;
            this.iRecentFiles.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            this.iRecentFiles.Name = "iRecentFiles";
            this.iRecentFiles.ShowNumbers = true;
            this.iRecentFiles.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.iRecentFiles_ListItemClick);
            // 
            // iExit
            // 
            this.iExit.Caption = "E&xit";
            this.iExit.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iExit.Id = 9;
            this.iExit.Name = "iExit";
            this.iExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iExit_ItemClick);
            // 
            // mEdit
            // 
            this.mEdit.Caption = "&Edit";
            this.mEdit.CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            this.mEdit.Id = 13;
            this.mEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopyDSP, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPasteDSP),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDuplicate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSelectAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditText, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iParameters),
            new DevExpress.XtraBars.LinkPersistInfo(this.iControlDialog),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSignalPathIdentifier, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPersistentSignalPathIdentifier)});
            this.mEdit.Name = "mEdit";
            this.mEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
            // 
            // iCopy
            // 
            this.iCopy.Caption = "&Copy";
            this.iCopy.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iCopy.Enabled = false;
            this.iCopy.Glyph = global::IXRATOR.Properties.Resources.copy;
            this.iCopy.Id = 34;
            this.iCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.iCopy.Name = "iCopy";
            this.iCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCopy_ItemClick);
            // 
            // iCut
            // 
            this.iCut.Caption = "Cu&t";
            this.iCut.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iCut.Enabled = false;
            this.iCut.Glyph = global::IXRATOR.Properties.Resources.cut;
            this.iCut.Id = 33;
            this.iCut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.iCut.Name = "iCut";
            this.iCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCut_ItemClick);
            // 
            // iPaste
            // 
            this.iPaste.Caption = "&Paste";
            this.iPaste.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iPaste.Enabled = false;
            this.iPaste.Glyph = global::IXRATOR.Properties.Resources.paste;
            this.iPaste.Id = 36;
            this.iPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.iPaste.Name = "iPaste";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }
    }
}
