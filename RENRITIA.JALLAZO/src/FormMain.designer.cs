using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid;
using RENRITIA.DrawLib;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO.Properties;
using RENRITIA.Upgrade;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : XtraForm, IDesigner
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            SplashScreenManager splashScreenManager1 = new SplashScreenManager(this, null, true, true);
            barManager = new DevExpress.XtraBars.BarManager();
            menuBar = new DevExpress.XtraBars.Bar();
            mFile = new DevExpress.XtraBars.BarSubItem();
            menuDesigner = new DevExpress.XtraBars.BarSubItem();
            menuitemDM8500Designer = new DevExpress.XtraBars.BarButtonItem();
            menuitemDM8000Designer = new DevExpress.XtraBars.BarButtonItem();
            iNew = new DevExpress.XtraBars.BarButtonItem();
            iOpen = new DevExpress.XtraBars.BarButtonItem();
            iClose = new DevExpress.XtraBars.BarButtonItem();
            iCloseAllWindow = new DevExpress.XtraBars.BarButtonItem();
            iSave = new DevExpress.XtraBars.BarButtonItem();
            iSaveAs = new DevExpress.XtraBars.BarButtonItem();
            iPrint = new DevExpress.XtraBars.BarButtonItem();
            iPrintPreview = new DevExpress.XtraBars.BarButtonItem();
            mRecentFiles = new DevExpress.XtraBars.BarSubItem();
            iRecentFiles = new DevExpress.XtraBars.BarListItem();
            iExit = new DevExpress.XtraBars.BarButtonItem();
            mEdit = new DevExpress.XtraBars.BarSubItem();
            iCopy = new DevExpress.XtraBars.BarButtonItem();
            iCut = new DevExpress.XtraBars.BarButtonItem();
            iPaste = new DevExpress.XtraBars.BarButtonItem();
            iCopyDSP = new DevExpress.XtraBars.BarButtonItem();
            iPasteDSP = new DevExpress.XtraBars.BarButtonItem();
            iDuplicate = new DevExpress.XtraBars.BarButtonItem();
            iDelete = new DevExpress.XtraBars.BarButtonItem();
            iSelectAll = new DevExpress.XtraBars.BarButtonItem();
            iEditText = new DevExpress.XtraBars.BarButtonItem();
            iParameters = new DevExpress.XtraBars.BarButtonItem();
            iControlDialog = new DevExpress.XtraBars.BarButtonItem();
            iSignalPathIdentifier = new DevExpress.XtraBars.BarButtonItem();
            mnuPersistentSignalPathIdentifier = new DevExpress.XtraBars.BarSubItem();
            iSignalPathNormalMode = new DevExpress.XtraBars.BarCheckItem();
            iSignalPathLockedMode = new DevExpress.XtraBars.BarCheckItem();
            iSignalPathOff = new DevExpress.XtraBars.BarCheckItem();
            mView = new DevExpress.XtraBars.BarSubItem();
            mToolbars = new DevExpress.XtraBars.BarSubItem();
            barToolbarsListItem1 = new DevExpress.XtraBars.BarToolbarsListItem();
            iLibPanel = new DevExpress.XtraBars.BarButtonItem();
            iDevicesPanel = new DevExpress.XtraBars.BarButtonItem();
            iPropertyPanel = new DevExpress.XtraBars.BarButtonItem();
            iOutputPanel = new DevExpress.XtraBars.BarButtonItem();
            iOverview = new DevExpress.XtraBars.BarCheckItem();
            iPowerUsage = new DevExpress.XtraBars.BarButtonItem();
            iRestoreDefaultLayout = new DevExpress.XtraBars.BarButtonItem();
            mSystem = new DevExpress.XtraBars.BarSubItem();
            mNetwork = new DevExpress.XtraBars.BarSubItem();
            iStartService = new DevExpress.XtraBars.BarButtonItem();
            iStopService = new DevExpress.XtraBars.BarButtonItem();
            mOpenDeviceDesign = new DevExpress.XtraBars.BarSubItem();
            iCompile = new DevExpress.XtraBars.BarButtonItem();
            iDownloadDesign = new DevExpress.XtraBars.BarButtonItem();
            iEnterEditingMode = new DevExpress.XtraBars.BarButtonItem();
            iOption = new DevExpress.XtraBars.BarButtonItem();
            iUpgradeManager = new DevExpress.XtraBars.BarButtonItem();
            menuitemDanteConfig = new DevExpress.XtraBars.BarButtonItem();
            mModules = new DevExpress.XtraBars.BarSubItem();
            mInputOutput = new DevExpress.XtraBars.BarSubItem();
            iDM = new DevExpress.XtraBars.BarButtonItem();
            iAEC = new DevExpress.XtraBars.BarButtonItem();
            iUltraNetIn = new DevExpress.XtraBars.BarButtonItem();
            iUSBInput = new DevExpress.XtraBars.BarButtonItem();
            iUSBOutput = new DevExpress.XtraBars.BarButtonItem();
            iDanteIn = new DevExpress.XtraBars.BarButtonItem();
            iDanteOut = new DevExpress.XtraBars.BarButtonItem();
            iText = new DevExpress.XtraBars.BarButtonItem();
            iAudioPlayer = new DevExpress.XtraBars.BarButtonItem();
            iAudioRecorder = new DevExpress.XtraBars.BarButtonItem();
            mMixers = new DevExpress.XtraBars.BarSubItem();
            iAutoMixer = new DevExpress.XtraBars.BarButtonItem();
            iGainSharingAutoMixer = new DevExpress.XtraBars.BarButtonItem();
            iStandardMixer = new DevExpress.XtraBars.BarButtonItem();
            iMatrixMixer = new DevExpress.XtraBars.BarButtonItem();
            iMatrixMixerDelay = new DevExpress.XtraBars.BarButtonItem();
            iRoomCombiner = new DevExpress.XtraBars.BarButtonItem();
            mEqualizers = new DevExpress.XtraBars.BarSubItem();
            iParametricEQ = new DevExpress.XtraBars.BarButtonItem();
            iOctave13 = new DevExpress.XtraBars.BarButtonItem();
            iOctave23 = new DevExpress.XtraBars.BarButtonItem();
            iOctave1 = new DevExpress.XtraBars.BarButtonItem();
            iFeedback = new DevExpress.XtraBars.BarButtonItem();
            mFilters = new DevExpress.XtraBars.BarSubItem();
            iHighPass24 = new DevExpress.XtraBars.BarButtonItem();
            iHighPass48 = new DevExpress.XtraBars.BarButtonItem();
            iLowPass24 = new DevExpress.XtraBars.BarButtonItem();
            iLowPass48 = new DevExpress.XtraBars.BarButtonItem();
            iHighShelf = new DevExpress.XtraBars.BarButtonItem();
            iLowShelf = new DevExpress.XtraBars.BarButtonItem();
            iAllPass = new DevExpress.XtraBars.BarButtonItem();
            mCrossovers = new DevExpress.XtraBars.BarSubItem();
            i2Way24 = new DevExpress.XtraBars.BarButtonItem();
            i2Way48 = new DevExpress.XtraBars.BarButtonItem();
            i3Way24 = new DevExpress.XtraBars.BarButtonItem();
            i3Way48 = new DevExpress.XtraBars.BarButtonItem();
            i4Way24 = new DevExpress.XtraBars.BarButtonItem();
            i4Way48 = new DevExpress.XtraBars.BarButtonItem();
            mDynamics = new DevExpress.XtraBars.BarSubItem();
            iLeveler = new DevExpress.XtraBars.BarButtonItem();
            iCompLimiter = new DevExpress.XtraBars.BarButtonItem();
            iDucker = new DevExpress.XtraBars.BarButtonItem();
            iNoiseGate = new DevExpress.XtraBars.BarButtonItem();
            iANC = new DevExpress.XtraBars.BarButtonItem();
            iAgc = new DevExpress.XtraBars.BarButtonItem();
            mRouters = new DevExpress.XtraBars.BarSubItem();
            iRouter = new DevExpress.XtraBars.BarButtonItem();
            iSourceSelection = new DevExpress.XtraBars.BarButtonItem();
            mDelays = new DevExpress.XtraBars.BarSubItem();
            iDelay5 = new DevExpress.XtraBars.BarButtonItem();
            iDelay10 = new DevExpress.XtraBars.BarButtonItem();
            iDelay50 = new DevExpress.XtraBars.BarButtonItem();
            iDelay100 = new DevExpress.XtraBars.BarButtonItem();
            iDelay500 = new DevExpress.XtraBars.BarButtonItem();
            iDelay1000 = new DevExpress.XtraBars.BarButtonItem();
            iDelay2000 = new DevExpress.XtraBars.BarButtonItem();
            mControls = new DevExpress.XtraBars.BarSubItem();
            iLevel = new DevExpress.XtraBars.BarButtonItem();
            iLevelIncDec = new DevExpress.XtraBars.BarButtonItem();
            iInvert = new DevExpress.XtraBars.BarButtonItem();
            iMute = new DevExpress.XtraBars.BarButtonItem();
            iLogicGate = new DevExpress.XtraBars.BarButtonItem();
            iLogicDelay = new DevExpress.XtraBars.BarButtonItem();
            iPresetBtn = new DevExpress.XtraBars.BarButtonItem();
            iGpioVolume = new DevExpress.XtraBars.BarButtonItem();
            iGpioSelect = new DevExpress.XtraBars.BarButtonItem();
            iGpioLogicOutput = new DevExpress.XtraBars.BarButtonItem();
            iCP8000 = new DevExpress.XtraBars.BarButtonItem();
            iCPE8000 = new DevExpress.XtraBars.BarButtonItem();
            iCalendar = new DevExpress.XtraBars.BarButtonItem();
            iCommandString = new DevExpress.XtraBars.BarButtonItem();
            mMeters = new DevExpress.XtraBars.BarSubItem();
            iSignalPresent = new DevExpress.XtraBars.BarButtonItem();
            iPeak = new DevExpress.XtraBars.BarButtonItem();
            iRMS = new DevExpress.XtraBars.BarButtonItem();
            iLogicMeter = new DevExpress.XtraBars.BarButtonItem();
            mGenerators = new DevExpress.XtraBars.BarSubItem();
            iTone = new DevExpress.XtraBars.BarButtonItem();
            iPink = new DevExpress.XtraBars.BarButtonItem();
            iWhite = new DevExpress.XtraBars.BarButtonItem();
            mSpeciality = new DevExpress.XtraBars.BarSubItem();
            iPassThroughIn = new DevExpress.XtraBars.BarButtonItem();
            iPassThroughOut = new DevExpress.XtraBars.BarButtonItem();
            mAmplifier = new DevExpress.XtraBars.BarSubItem();
            iDSeriesLake = new DevExpress.XtraBars.BarButtonItem();
            mPreset = new DevExpress.XtraBars.BarSubItem();
            iPresetManager = new DevExpress.XtraBars.BarButtonItem();
            mLayout = new DevExpress.XtraBars.BarSubItem();
            iRulerBar = new DevExpress.XtraBars.BarCheckItem();
            iGridOn = new DevExpress.XtraBars.BarCheckItem();
            iSnapToGrid = new DevExpress.XtraBars.BarCheckItem();
            mZoom = new DevExpress.XtraBars.BarSubItem();
            iZoomIn = new DevExpress.XtraBars.BarButtonItem();
            iZoomOut = new DevExpress.XtraBars.BarButtonItem();
            iZoom1 = new DevExpress.XtraBars.BarButtonItem();
            iZoomFit = new DevExpress.XtraBars.BarButtonItem();
            mZoomTo = new DevExpress.XtraBars.BarSubItem();
            iZoom50 = new DevExpress.XtraBars.BarButtonItem();
            iZoom75 = new DevExpress.XtraBars.BarButtonItem();
            iZoom100 = new DevExpress.XtraBars.BarButtonItem();
            iZoom125 = new DevExpress.XtraBars.BarButtonItem();
            iZoom150 = new DevExpress.XtraBars.BarButtonItem();
            iZoom175 = new DevExpress.XtraBars.BarButtonItem();
            iZoom200 = new DevExpress.XtraBars.BarButtonItem();
            mOrder = new DevExpress.XtraBars.BarSubItem();
            iBringFront = new DevExpress.XtraBars.BarButtonItem();
            iSendBack = new DevExpress.XtraBars.BarButtonItem();
            iBringForward = new DevExpress.XtraBars.BarButtonItem();
            iSendBackward = new DevExpress.XtraBars.BarButtonItem();
            mPack = new DevExpress.XtraBars.BarSubItem();
            iPackLeft = new DevExpress.XtraBars.BarButtonItem();
            iPackRight = new DevExpress.XtraBars.BarButtonItem();
            iPackTop = new DevExpress.XtraBars.BarButtonItem();
            iPackBottom = new DevExpress.XtraBars.BarButtonItem();
            mAlign = new DevExpress.XtraBars.BarSubItem();
            iAlignLeft = new DevExpress.XtraBars.BarButtonItem();
            iAlignRight = new DevExpress.XtraBars.BarButtonItem();
            iAlignTop = new DevExpress.XtraBars.BarButtonItem();
            iAlignBottom = new DevExpress.XtraBars.BarButtonItem();
            iHorzCenter = new DevExpress.XtraBars.BarButtonItem();
            iVertMiddle = new DevExpress.XtraBars.BarButtonItem();
            mSpace = new DevExpress.XtraBars.BarSubItem();
            iSpaceAcross = new DevExpress.XtraBars.BarButtonItem();
            iSpaceDown = new DevExpress.XtraBars.BarButtonItem();
            iSpaceHorizontal = new DevExpress.XtraBars.BarButtonItem();
            iSpaceVertical = new DevExpress.XtraBars.BarButtonItem();
            mCenter = new DevExpress.XtraBars.BarSubItem();
            iCenterBoth = new DevExpress.XtraBars.BarButtonItem();
            iCenterHorizontal = new DevExpress.XtraBars.BarButtonItem();
            iCenterVertical = new DevExpress.XtraBars.BarButtonItem();
            mSame = new DevExpress.XtraBars.BarSubItem();
            iSameBoth = new DevExpress.XtraBars.BarButtonItem();
            iSameWidth = new DevExpress.XtraBars.BarButtonItem();
            iSameHeight = new DevExpress.XtraBars.BarButtonItem();
            mWindow = new DevExpress.XtraBars.BarSubItem();
            iCloseWindow = new DevExpress.XtraBars.BarButtonItem();
            barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            mHelp = new DevExpress.XtraBars.BarSubItem();
            iContent = new DevExpress.XtraBars.BarButtonItem();
            iAbout = new DevExpress.XtraBars.BarButtonItem();
            iFactoryTest = new DevExpress.XtraBars.BarButtonItem();
            standardBar = new DevExpress.XtraBars.Bar();
            statusBar = new DevExpress.XtraBars.Bar();
            iStatusbarDeviceList = new DevExpress.XtraBars.BarSubItem();
            iCost = new DevExpress.XtraBars.BarStaticItem();
            styleBar = new DevExpress.XtraBars.Bar();
            layoutBar = new DevExpress.XtraBars.Bar();
            tComboZoom = new DevExpress.XtraBars.BarEditItem();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            systemBar = new DevExpress.XtraBars.Bar();
            barModules = new DevExpress.XtraBars.Bar();
            bar1 = new DevExpress.XtraBars.Bar();
            iFont = new DevExpress.XtraBars.BarEditItem();
            repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            iFontSize = new DevExpress.XtraBars.BarEditItem();
            repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            iBold = new DevExpress.XtraBars.BarCheckItem();
            iItalic = new DevExpress.XtraBars.BarCheckItem();
            iUnderline = new DevExpress.XtraBars.BarCheckItem();
            iLeft = new DevExpress.XtraBars.BarCheckItem();
            iCenter = new DevExpress.XtraBars.BarCheckItem();
            iRight = new DevExpress.XtraBars.BarCheckItem();
            iForeColor = new DevExpress.XtraBars.BarEditItem();
            repositoryItemColorEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            iBackgroundColor = new DevExpress.XtraBars.BarEditItem();
            repositoryItemColorEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            iTextColor = new DevExpress.XtraBars.BarEditItem();
            repositoryItemColorEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            iBorderColor = new DevExpress.XtraBars.BarEditItem();
            repositoryItemColorEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            barAndDockingController = new DevExpress.XtraBars.BarAndDockingController();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            dockManager = new DevExpress.XtraBars.Docking.DockManager();
            hideContainerRight = new DevExpress.XtraBars.Docking.AutoHideContainer();
            propertyPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            comboNode = new ControlComboBoxEdit();
            propertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            overviewPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            Overview = new Node.COverview();
            hideContainerBottom = new DevExpress.XtraBars.Docking.AutoHideContainer();
            devicesPanel = new DevExpress.XtraBars.Docking.DockPanel();
            controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            gridDevice = new DevExpress.XtraGrid.GridControl();
            gridDeviceView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEditCompatible = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            btnSetPort = new DevExpress.XtraEditors.SimpleButton();
            btnDeviceProtection = new DevExpress.XtraEditors.SimpleButton();
            btnReboot = new DevExpress.XtraEditors.SimpleButton();
            btnSetInternalIP = new DevExpress.XtraEditors.SimpleButton();
            btnSetName = new DevExpress.XtraEditors.SimpleButton();
            btnOpenDesign = new DevExpress.XtraEditors.SimpleButton();
            btnDeviceInfo = new DevExpress.XtraEditors.SimpleButton();
            outputPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            tbCompile = new DevExpress.XtraEditors.MemoEdit();
            powerUsagePanel = new DevExpress.XtraBars.Docking.DockPanel();
            controlContainer_powerUsage = new DevExpress.XtraBars.Docking.ControlContainer();
            gridCostDetail = new DevExpress.XtraGrid.GridControl();
            gridCostView = new DevExpress.XtraGrid.Views.Grid.GridView();
            networkPanel = new DevExpress.XtraBars.Docking.DockPanel();
            networkPanel_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            DevicesView = new ControlDeviceView();
            libPanel = new DevExpress.XtraBars.Docking.DockPanel();
            controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            libNavBar = new DevExpress.XtraNavBar.NavBarControl();
            ioGroup = new DevExpress.XtraNavBar.NavBarGroup();
            ioGroupContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            ioGrid = new DevExpress.XtraGrid.GridControl();
            ioView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer13 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            mixersGrid = new DevExpress.XtraGrid.GridControl();
            mixersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer14 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            equalizersGrid = new DevExpress.XtraGrid.GridControl();
            equalizersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer15 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            filtersGrid = new DevExpress.XtraGrid.GridControl();
            filtersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer16 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            crossoversGrid = new DevExpress.XtraGrid.GridControl();
            crossoversView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer17 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            dynamicsGrid = new DevExpress.XtraGrid.GridControl();
            dynamicsView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer18 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            routersGrid = new DevExpress.XtraGrid.GridControl();
            routersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer19 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            delaysGrid = new DevExpress.XtraGrid.GridControl();
            delaysView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer20 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            controlsGrid = new DevExpress.XtraGrid.GridControl();
            controlsView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer21 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            metersGrid = new DevExpress.XtraGrid.GridControl();
            metersView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer22 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            generatorsGrid = new DevExpress.XtraGrid.GridControl();
            generatorsView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            specialityGrid = new DevExpress.XtraGrid.GridControl();
            specialityView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            ampGrid = new DevExpress.XtraGrid.GridControl();
            ampView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            navBarGroupControlContainer3 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            exioGrid = new DevExpress.XtraGrid.GridControl();
            exioView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            mixersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            equalizersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            filtersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            crossoversGroup = new DevExpress.XtraNavBar.NavBarGroup();
            dynamicsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            routersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            delaysGroup = new DevExpress.XtraNavBar.NavBarGroup();
            controlsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            metersGroup = new DevExpress.XtraNavBar.NavBarGroup();
            generatorsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            specialityGroup = new DevExpress.XtraNavBar.NavBarGroup();
            ampGroup = new DevExpress.XtraNavBar.NavBarGroup();
            exioGroup = new DevExpress.XtraNavBar.NavBarGroup();
            iExport = new DevExpress.XtraBars.BarSubItem();
            iUndo = new DevExpress.XtraBars.BarButtonItem();
            iRedo = new DevExpress.XtraBars.BarButtonItem();
            mSkins = new DevExpress.XtraBars.BarSubItem();
            tSkins = new DevExpress.XtraBars.BarButtonItem();
            pmLayoutBackgound = new DevExpress.XtraBars.BarSubItem();
            pmLayoutModule = new DevExpress.XtraBars.BarSubItem();
            iPastePopup = new DevExpress.XtraBars.BarButtonItem();
            iProperties = new DevExpress.XtraBars.BarButtonItem();
            pmEdit = new DevExpress.XtraBars.BarSubItem();
            pShowDesign = new DevExpress.XtraBars.BarButtonItem();
            pDeviceInfo = new DevExpress.XtraBars.BarButtonItem();
            pDeviceSelectAll = new DevExpress.XtraBars.BarButtonItem();
            pDeviceDelete = new DevExpress.XtraBars.BarButtonItem();
            mDeviceOrder = new DevExpress.XtraBars.BarSubItem();
            pDeviceBringFront = new DevExpress.XtraBars.BarButtonItem();
            pDeviceSendBack = new DevExpress.XtraBars.BarButtonItem();
            pDeviceBringForward = new DevExpress.XtraBars.BarButtonItem();
            pDeviceSendBackward = new DevExpress.XtraBars.BarButtonItem();
            mDeviceZoom = new DevExpress.XtraBars.BarSubItem();
            pDeviceZoomIn = new DevExpress.XtraBars.BarButtonItem();
            pDeviceZoomOut = new DevExpress.XtraBars.BarButtonItem();
            pDeviceZoom1 = new DevExpress.XtraBars.BarButtonItem();
            pDeviceZoomFit = new DevExpress.XtraBars.BarButtonItem();
            iOpenDesign = new DevExpress.XtraBars.BarButtonItem();
            iGetDeviceInfo = new DevExpress.XtraBars.BarButtonItem();
            iSetDeviceName = new DevExpress.XtraBars.BarButtonItem();
            iSetInternalIP = new DevExpress.XtraBars.BarButtonItem();
            pSetSerialPort = new DevExpress.XtraBars.BarButtonItem();
            iReboot = new DevExpress.XtraBars.BarButtonItem();
            iMiniRestore = new DevExpress.XtraBars.BarButtonItem();
            iMiniClose = new DevExpress.XtraBars.BarButtonItem();
            pTabClose = new DevExpress.XtraBars.BarButtonItem();
            pCloseAllButThis = new DevExpress.XtraBars.BarButtonItem();
            pCloseAll = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            iDeviceProtection = new DevExpress.XtraBars.BarButtonItem();
            iUserManager = new DevExpress.XtraBars.BarButtonItem();
            iLogin = new DevExpress.XtraBars.BarButtonItem();
            iLogout = new DevExpress.XtraBars.BarButtonItem();
            iChangePwd = new DevExpress.XtraBars.BarButtonItem();
            iResetPwd = new DevExpress.XtraBars.BarButtonItem();
            iConnect = new DevExpress.XtraBars.BarButtonItem();
            iDisconnect = new DevExpress.XtraBars.BarButtonItem();
            persistentRepository = new DevExpress.XtraEditors.Repository.PersistentRepository();
            popupBackground = new DevExpress.XtraBars.PopupMenu();
            document1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
            outputPanelDocument = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
            popupModule = new DevExpress.XtraBars.PopupMenu();
            popupLine = new DevExpress.XtraBars.PopupMenu();
            popupDeviceBackground = new DevExpress.XtraBars.PopupMenu();
            popupDeviceNode = new DevExpress.XtraBars.PopupMenu();
            popupDeviceLine = new DevExpress.XtraBars.PopupMenu();
            popupDeviceList = new DevExpress.XtraBars.PopupMenu();
            popupMiniWindow = new DevExpress.XtraBars.PopupMenu();
            xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager();
            popupTabClose = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemFontEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dockManager)).BeginInit();
            hideContainerRight.SuspendLayout();
            propertyPanel.SuspendLayout();
            dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboNode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(propertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit1)).BeginInit();
            overviewPanel.SuspendLayout();
            dockPanel3_Container.SuspendLayout();
            hideContainerBottom.SuspendLayout();
            devicesPanel.SuspendLayout();
            controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridDeviceView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditCompatible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageEdit1)).BeginInit();
            outputPanel.SuspendLayout();
            dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tbCompile.Properties)).BeginInit();
            powerUsagePanel.SuspendLayout();
            controlContainer_powerUsage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridCostDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridCostView)).BeginInit();
            networkPanel.SuspendLayout();
            networkPanel_Container.SuspendLayout();
            libPanel.SuspendLayout();
            controlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(libNavBar)).BeginInit();
            libNavBar.SuspendLayout();
            ioGroupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ioGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ioView)).BeginInit();
            navBarGroupControlContainer13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mixersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mixersView)).BeginInit();
            navBarGroupControlContainer14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(equalizersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(equalizersView)).BeginInit();
            navBarGroupControlContainer15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(filtersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(filtersView)).BeginInit();
            navBarGroupControlContainer16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(crossoversGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(crossoversView)).BeginInit();
            navBarGroupControlContainer17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dynamicsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dynamicsView)).BeginInit();
            navBarGroupControlContainer18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(routersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(routersView)).BeginInit();
            navBarGroupControlContainer19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(delaysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(delaysView)).BeginInit();
            navBarGroupControlContainer20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(controlsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(controlsView)).BeginInit();
            navBarGroupControlContainer21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(metersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(metersView)).BeginInit();
            navBarGroupControlContainer22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(generatorsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(generatorsView)).BeginInit();
            navBarGroupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(specialityGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(specialityView)).BeginInit();
            navBarGroupControlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ampGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ampView)).BeginInit();
            navBarGroupControlContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(exioGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(exioView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(document1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(outputPanelDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupDeviceBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupDeviceNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupDeviceLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupDeviceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMiniWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabbedMdiManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupTabClose)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            barManager.AllowCustomization = false;
            barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                menuBar,
                standardBar,
                statusBar,
                styleBar,
                layoutBar,
                systemBar,
                barModules,
                bar1});
            barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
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
            barManager.Controller = barAndDockingController;
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.DockManager = dockManager;
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                mFile, menuDesigner, menuitemDM8500Designer, menuitemDM8000Designer, iNew, iOpen, iClose, iSave, iSaveAs, iAbout,
                mEdit, mView, mModules, mSystem, mLayout, mWindow, mHelp, iExport, mNetwork, iStartService,
                iStopService, mOpenDeviceDesign, iCompile, iDownloadDesign, iPrint, iPrintPreview, mRecentFiles, iRecentFiles, iExit, iUndo,
                iRedo, iEditText, iCopy, iCut, iPaste, iCopyDSP, iPasteDSP, iDuplicate, iDelete, iSelectAll,
                iParameters, iControlDialog, mSkins, tSkins, mToolbars, barToolbarsListItem1, iRulerBar, iGridOn, iSnapToGrid, mOrder,
                iBringFront, iSendBack, iBringForward, iSendBackward, mZoom, iZoomIn, iZoomOut, iZoom1, iZoomFit, mZoomTo,
                iZoom50, iZoom75, iZoom100, iZoom125, iZoom150, iZoom175, iZoom200, iLibPanel, mInputOutput, iDM,
                iAEC, iUltraNetIn, iUSBInput, iUSBOutput, iDanteIn, iDanteOut, iText, iEnterEditingMode, iOption, mPack,
                iPackLeft, iPackRight, iPackTop, iPackBottom, mAlign, iAlignLeft, iAlignRight, iAlignTop, iAlignBottom, mSpace,
                iSpaceAcross, iSpaceDown, iSpaceHorizontal, iSpaceVertical, mCenter, iCenterBoth, iCenterVertical, iCenterHorizontal, iVertMiddle, iHorzCenter,
                mSame, iCloseWindow, iCloseAllWindow, iSameBoth, iSameWidth, iSameHeight, iStatusbarDeviceList, iDevicesPanel, iPropertyPanel, iOutputPanel,
                iContent, pmLayoutBackgound, pmLayoutModule, iPastePopup, iProperties, pmEdit, pShowDesign, pDeviceInfo, pDeviceSelectAll, pDeviceDelete,
                mDeviceOrder, pDeviceBringFront, pDeviceSendBack, pDeviceBringForward, pDeviceSendBackward, mDeviceZoom, pDeviceZoomIn, pDeviceZoomOut, pDeviceZoom1, pDeviceZoomFit,
                tComboZoom, iOverview, mMixers, iAutoMixer, iGainSharingAutoMixer, iStandardMixer, iMatrixMixer, iMatrixMixerDelay, iRoomCombiner, mEqualizers,
                iParametricEQ, iOctave13, iOctave23, iOctave1, iFeedback, mFilters, iHighPass24, iHighPass48, iLowPass24, iLowPass48,
                iHighShelf, iLowShelf, iAllPass, mCrossovers, i2Way24, i2Way48, i3Way24, i3Way48, i4Way24, i4Way48,
                mDynamics, iLeveler, iCompLimiter, iDucker, iNoiseGate, iANC, iAgc, mRouters, iRouter, iSourceSelection,
                mDelays, iDelay5, iDelay10, iDelay50, iDelay100, iDelay500, iDelay1000, iDelay2000, mControls, iLevel,
                iLevelIncDec, iInvert, iMute, iLogicGate, iLogicDelay, iPresetBtn, iGpioVolume, iGpioSelect, iGpioLogicOutput, iCP8000, iCPE8000,
                iCommandString, mMeters, iSignalPresent, iPeak, iRMS, iLogicMeter, mGenerators, iTone, iPink, iWhite,
                iFont, iFontSize, iBold, iItalic, iUnderline, iLeft, iCenter, iRight, iBackgroundColor, iForeColor,
                iTextColor, iBorderColor, mPreset, iPresetManager, iUpgradeManager, iOpenDesign, iGetDeviceInfo, iSetDeviceName, iSetInternalIP, pSetSerialPort,
                iReboot, iMiniRestore, iMiniClose, iRestoreDefaultLayout, iCost, barMdiChildrenListItem1, iFactoryTest, pTabClose, pCloseAllButThis, pCloseAll,
                iPowerUsage, barButtonItem1, iDeviceProtection, iUserManager, iLogin, iLogout, iChangePwd, iResetPwd, iSignalPathIdentifier, mnuPersistentSignalPathIdentifier,
                iSignalPathNormalMode, iSignalPathLockedMode, iSignalPathOff, mSpeciality, iPassThroughIn, iPassThroughOut, iConnect, iDisconnect, menuitemDanteConfig, mAmplifier,
                iDSeriesLake, iAudioPlayer, iAudioRecorder, iCalendar});
            barManager.MainMenu = menuBar;
            barManager.MaxItemId = 377;
            barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemComboBox1,
                repositoryItemFontEdit1,
                repositoryItemComboBox2,
                repositoryItemColorEdit2,
                repositoryItemColorEdit3,
                repositoryItemColorEdit4,
                repositoryItemColorEdit5});
            barManager.ShowFullMenus = true;
            barManager.StatusBar = statusBar;
            // 
            // menuBar
            // 
            menuBar.BarName = "Main menu";
            menuBar.DockCol = 0;
            menuBar.DockRow = 0;
            menuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            menuBar.FloatLocation = new System.Drawing.Point(263, 219);
            menuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(mFile),
                new DevExpress.XtraBars.LinkPersistInfo(mEdit),
                new DevExpress.XtraBars.LinkPersistInfo(mView),
                new DevExpress.XtraBars.LinkPersistInfo(mSystem),
                new DevExpress.XtraBars.LinkPersistInfo(mModules),
                new DevExpress.XtraBars.LinkPersistInfo(mPreset),
                new DevExpress.XtraBars.LinkPersistInfo(mLayout),
                new DevExpress.XtraBars.LinkPersistInfo(mWindow),
                new DevExpress.XtraBars.LinkPersistInfo(mHelp),
                new DevExpress.XtraBars.LinkPersistInfo(iFactoryTest)});
            menuBar.OptionsBar.AllowQuickCustomization = false;
            menuBar.OptionsBar.DrawDragBorder = false;
            menuBar.OptionsBar.MultiLine = true;
            menuBar.OptionsBar.UseWholeRow = true;
            menuBar.Text = "Main menu";
            // 
            // mFile
            // 
            mFile.Caption = "&File";
            mFile.CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            mFile.Id = 0;
            mFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(menuDesigner, true),
                new DevExpress.XtraBars.LinkPersistInfo(iNew),
                new DevExpress.XtraBars.LinkPersistInfo(iOpen),
                new DevExpress.XtraBars.LinkPersistInfo(iClose, true),
                new DevExpress.XtraBars.LinkPersistInfo(iCloseAllWindow),
                new DevExpress.XtraBars.LinkPersistInfo(iSave, true),
                new DevExpress.XtraBars.LinkPersistInfo(iSaveAs),
                new DevExpress.XtraBars.LinkPersistInfo(iPrint, true),
                new DevExpress.XtraBars.LinkPersistInfo(iPrintPreview),
                new DevExpress.XtraBars.LinkPersistInfo(mRecentFiles, true),
                new DevExpress.XtraBars.LinkPersistInfo(iExit, true)});
            mFile.Name = "mFile";
            // 
            // menuDesigner
            // 
            menuDesigner.Caption = "Designer";
            menuDesigner.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            menuDesigner.Hint = "Switch between JALLAZO and GALRELOR Designer";
            menuDesigner.Id = 363;
            menuDesigner.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(menuitemDM8500Designer),
                new DevExpress.XtraBars.LinkPersistInfo(menuitemDM8000Designer)});
            menuDesigner.Name = "menuDesigner";
            // 
            // menuitemDM8500Designer
            // 
            menuitemDM8500Designer.Caption = "JALLAZO";
            menuitemDM8500Designer.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            menuitemDM8500Designer.Glyph = RENRITIA.JALLAZO.Properties.Resources.apply_16x16;
            menuitemDM8500Designer.Id = 368;
            menuitemDM8500Designer.LargeGlyph = RENRITIA.JALLAZO.Properties.Resources.apply_32x32;
            menuitemDM8500Designer.Name = "menuitemDM8500Designer";
            // 
            // menuitemDM8000Designer
            // 
            menuitemDM8000Designer.Caption = "GALRELOR";
            menuitemDM8000Designer.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            menuitemDM8000Designer.Id = 369;
            menuitemDM8000Designer.Name = "menuitemDM8000Designer";
            menuitemDM8000Designer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(menuitemDM8000Designer_ItemClick);
            // 
            // iNew
            // 
            iNew.Caption = "&New";
            iNew.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iNew.Glyph = RENRITIA.JALLAZO.Properties.Resources._new;
            iNew.Id = 6;
            iNew.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control);
            iNew.Name = "iNew";
            iNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iNew_ItemClick);
            // 
            // iOpen
            // 
            iOpen.Caption = "&Open...";
            iOpen.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iOpen.Glyph = RENRITIA.JALLAZO.Properties.Resources.open;
            iOpen.Id = 4;
            iOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control);
            iOpen.Name = "iOpen";
            iOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iOpen_ItemClick);
            // 
            // iClose
            // 
            iClose.Caption = "&Close";
            iClose.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iClose.Enabled = false;
            iClose.Id = 5;
            iClose.Name = "iClose";
            iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iClose_ItemClick);
            // 
            // iCloseAllWindow
            // 
            iCloseAllWindow.Caption = "Close A&ll";
            iCloseAllWindow.CategoryGuid = new System.Guid("15ae6b0c-511f-41dc-bf34-4ae4771dfd3c");
            iCloseAllWindow.Enabled = false;
            iCloseAllWindow.Id = 97;
            iCloseAllWindow.Name = "iCloseAllWindow";
            iCloseAllWindow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iCloseAllWindow_ItemClick);
            // 
            // iSave
            // 
            iSave.Caption = "&Save";
            iSave.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iSave.Enabled = false;
            iSave.Glyph = RENRITIA.JALLAZO.Properties.Resources.save;
            iSave.Id = 7;
            iSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control);
            iSave.Name = "iSave";
            iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iSave_ItemClick);
            // 
            // iSaveAs
            // 
            iSaveAs.Caption = "Save &As...";
            iSaveAs.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iSaveAs.Enabled = false;
            iSaveAs.Id = 8;
            iSaveAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control);
            iSaveAs.Name = "iSaveAs";
            iSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iSaveAs_ItemClick);
            // 
            // iPrint
            // 
            iPrint.Caption = "&Print...";
            iPrint.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iPrint.Enabled = false;
            iPrint.Glyph = RENRITIA.JALLAZO.Properties.Resources.print;
            iPrint.Id = 24;
            iPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control);
            iPrint.Name = "iPrint";
            iPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iPrint_ItemClick);
            // 
            // iPrintPreview
            // 
            iPrintPreview.Caption = "Print Pre&view";
            iPrintPreview.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iPrintPreview.Enabled = false;
            iPrintPreview.Id = 25;
            iPrintPreview.Name = "iPrintPreview";
            iPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iPrintPreview_ItemClick);
            // 
            // mRecentFiles
            // 
            mRecentFiles.Caption = "Recent Files";
            mRecentFiles.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            mRecentFiles.Id = 26;
            mRecentFiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(iRecentFiles)});
            mRecentFiles.Name = "mRecentFiles";
            // 
            // iRecentFiles
            // 
            iRecentFiles.Caption = "Recent Files";
            iRecentFiles.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iRecentFiles.Id = 269;
            iRecentFiles.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            iRecentFiles.Name = "iRecentFiles";
            iRecentFiles.ShowNumbers = true;
            iRecentFiles.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(iRecentFiles_ListItemClick);
            // 
            // iExit
            // 
            iExit.Caption = "E&xit";
            iExit.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            iExit.Id = 9;
            iExit.Name = "iExit";
            iExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iExit_ItemClick);
            // 
            // mEdit
            // 
            mEdit.Caption = "&Edit";
            mEdit.CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            mEdit.Id = 13;
            mEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(iCopy, true),
                new DevExpress.XtraBars.LinkPersistInfo(iCut),
                new DevExpress.XtraBars.LinkPersistInfo(iPaste),
                new DevExpress.XtraBars.LinkPersistInfo(iCopyDSP, true),
                new DevExpress.XtraBars.LinkPersistInfo(iPasteDSP),
                new DevExpress.XtraBars.LinkPersistInfo(iDuplicate, true),
                new DevExpress.XtraBars.LinkPersistInfo(iDelete, true),
                new DevExpress.XtraBars.LinkPersistInfo(iSelectAll, true),
                new DevExpress.XtraBars.LinkPersistInfo(iEditText, true),
                new DevExpress.XtraBars.LinkPersistInfo(iParameters),
                new DevExpress.XtraBars.LinkPersistInfo(iControlDialog),
                new DevExpress.XtraBars.LinkPersistInfo(iSignalPathIdentifier, true),
                new DevExpress.XtraBars.LinkPersistInfo(mnuPersistentSignalPathIdentifier)});
            mEdit.Name = "mEdit";
            mEdit.Popup += new System.EventHandler(menuEdit_Popup);
            // 
            // iCopy
            // 
            iCopy.Caption = "&Copy";
            iCopy.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            iCopy.Enabled = false;

            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        #endregion
    }
}
