/*
 * Hosts a docked file-manager control for an audio recorder module in a fixed dialog and sends its
 * right-click menu through the application's shared event manager. The constructor subscribes to
 * popup-menu requests and runs Init, which hooks a click handler on each designer menu item and
 * sets up the control with the recorder data and this form. On Load the menu links are rebuilt
 * with group separators and the control is activated. As the control's caller, DoBeforePopupMenu
 * sets which items are enabled from the row count. Clicks are not carried out here but raised
 * again as TMenuItemClickArgs, and FormClosed removes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using RENRITIA.Interfaces;
using RENRITIA.JALLAZO.Extends;
using RENRITIA.Upgrade.JALLAZO;
using RENRITIA.DrawLib;
using RENRITIA.JALLAZO;

namespace RENRITIA.JALLAZO
{
	/// <summary>
	/// This form is passed as the caller to controlFileManager.Init, and DoBeforePopupMenu below is
	/// its part of IDirAndFileCaller.
	/// </summary>
	public class FormAudioRecorderFileMgr : DevExpress.XtraEditors.XtraForm, IDirAndFileCaller
	{
        protected DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected DevExpress.XtraBars.BarButtonItem file_RefreshDir;
        protected DevExpress.XtraBars.BarButtonItem file_DelFile;
        protected DevExpress.XtraBars.BarButtonItem file_ClearDir;
        protected DevExpress.XtraBars.BarButtonItem file_PullFile;
        protected DevExpress.XtraBars.BarButtonItem file_CopyToPlayerDir;
        protected DevExpress.XtraBars.BarButtonItem file_MoveToPlayerDir;
        /// <summary>
        /// This one popup menu is returned for RecorderFileManager requests. The same item objects
        /// stay in use when its links are rebuilt on Load.
        /// </summary>
        protected DevExpress.XtraBars.PopupMenu popupMenuFileMan_File;

        /// <summary>
        /// Filled by LoadPopupMenuItems and emptied by ClearMenuItems, so it lists exactly the
        /// items whose ItemClick handler is currently attached.
        /// </summary>
        Dictionary<string, BarItem> m_MenuItems = new Dictionary<string, BarItem>();
        /// <summary>
        /// Set once in the constructor. Every forwarded menu click carries it in
        /// TMenuItemClickArgs.
        /// </summary>
        DataAudioRecorder dataAudioRecorder;
        
        /// <summary>
        /// Reset to false only on the last line of Init. If a step there throws, the flag stays
        /// true and the guarded handlers keep returning early.
        /// </summary>
        private bool FireByCode = false;
        
		private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private TControlMusicDirAndFiles controlFileManager;
        private DevExpress.XtraGrid.Views.Grid.GridView gridDirsView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridFilesView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInPlayQueueIcon;
        private DevExpress.XtraGrid.Columns.GridColumn columnFileTitle;
        private DevExpress.XtraGrid.Views.Grid.GridView gridPlayQueueView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPlayingIcon;
        private DevExpress.XtraGrid.Columns.GridColumn columnTitle;
		private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator2;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public FormAudioRecorderFileMgr( CModule module )
        {
            // Throws if the module's core data is not a DataAudioRecorder; the form cannot work
            // without it.
            dataAudioRecorder = (DataAudioRecorder)module.CoreData;

            // Must run before Init, which reads the designer-built popup menu and
            // controlFileManager.
            InitializeComponent();
            // 
            // Windows 窗体设计器支持所必需的
            //

            dataAudioRecorder.App.EventManager.GetPopupMenuEvent += new DelegateGetPopupMenu(OnGetPopupMenuEvent);
            // Init runs after the popup-menu subscription, so the file control can already ask for
            // the menu while it sets up its UI.
            Init();
        }

        private void FormAudioRecorderFileMgr_Load(object sender, EventArgs e)
        {
            if (dataAudioRecorder != null)
            {
                dataAudioRecorder.IncreaseTickCount();
            }
            // Rebuilds the popup links in a fixed order with separators. Click handlers were
            // already bound in Init from the designer's link list, so both lists must hold the
            // same items.
            CreateMenuItemLinks_File();
            // The form itself is passed as the sender here, while DoTabPageChanged passes a tab
            // page.
            controlFileManager.ActiveMe(sender);
        }

        private void FormAudioRecorderFileMgr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A fresh delegate removes the earlier subscription because delegates compare equal by
            // target and method. Without this, the shared event manager keeps this closed form
            // alive and keeps calling it.
            dataAudioRecorder.App.EventManager.GetPopupMenuEvent -= new DelegateGetPopupMenu(OnGetPopupMenuEvent);
            controlFileManager.SafeRemoveHandlers();
            // Detaches every click handler added in LoadPopupMenuItems and empties the map, so a
            // reopened form starts clean.
            ClearMenuItems();
        }

        private void FormAudioRecorderFileMgr_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #region  --- 菜单事件 ---

        /// <summary>
        /// Only the file popup is registered. Items in any other menu would get no click forwarding
        /// unless they are loaded here too.
        /// </summary>
        private void LoadMenuItems()
        {
            LoadPopupMenuItems(popupMenuFileMan_File);
        }

        private void ClearMenuItems()
        {
            foreach (BarItem oBarItem in m_MenuItems.Values)
                oBarItem.ItemClick -= new ItemClickEventHandler(oBarItem_ItemClick);

            m_MenuItems.Clear();
        }

        /// <summary>
        /// Example: the designer list holds six links to six distinct items, so the map ends with
        /// six entries and six attached handlers.
        /// </summary>
        private void LoadPopupMenuItems(PopupMenu oPopupMenu)
        {
            foreach (LinkPersistInfo oLinkPersistInfo in oPopupMenu.LinksPersistInfo)
            {
                BarItem oBarItem = oLinkPersistInfo.Item;

                // Items are keyed by Name. A second link to the same item is skipped, so its
                // handler is attached only once and a click is not raised twice.
                if (!m_MenuItems.ContainsKey(oBarItem.Name))
                {
                    m_MenuItems.Add(oBarItem.Name, oBarItem);
                    oBarItem.ItemClick += new ItemClickEventHandler(oBarItem_ItemClick);
                }
            }
        }

        /// <summary>
        /// Menu clicks are not handled here. They are forwarded to the application's event manager,
        /// tagged with this form, the recorder data and the current directory type.
        /// </summary>
        void oBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no recorder data the click is dropped and nothing is raised.
            if (dataAudioRecorder == null) return;

            // The directory type is narrowed to byte, so the MyDirType values must fit in 0..255.
            TMenuItemClickArgs oEvent = new TMenuItemClickArgs(this, dataAudioRecorder, e.Item, (byte)controlFileManager.DirType);
            // The bar item's sender is passed on unchanged, and the args identify this form as the
            // source.
            dataAudioRecorder.App.EventManager.RaiseMenuItemClick(sender, oEvent);
        }
        #endregion

        #region -- 控件联动 --

        /// <summary>
		/// 初始化命令状态
		/// </summary>
        private void Init()
        {
            // While set, the change handlers and CanFireCmd ignore events raised by the setup code
            // below.
            FireByCode = true;
            // Has to come before controlFileManager.Init so that menu clicks are wired before the
            // control can show the menu.
            LoadMenuItems();

            // The form is handed over as the caller, so from here on the control can call back
            // into DoBeforePopupMenu.
            controlFileManager.Init(TControlMusicDirAndFiles.MyDirType.RecorderFileManager, dataAudioRecorder, this);

            EnableControls();
            // InitUI runs after the control has its directory type and data, and while FireByCode
            // is still set, so events raised while the UI is built are ignored.
            controlFileManager.InitUI();
            FireByCode = false;
        }

		protected void EnableControls()
		{
		}

        #region  --- 命令按钮 ---

        private void radioTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
        }

        private void checkMute_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

        }
 
        private bool CanFireCmd()
        {
            // Events raised during programmatic setup must not send commands to the device.
            if (FireByCode) return false;
            if (dataAudioRecorder == null ) return false;

            return true;
        }

        #endregion

        /// <summary>
        /// Ignores a null page or missing recorder data. Otherwise the control is reactivated with
        /// the page as its sender.
        /// </summary>
        private void DoTabPageChanged(DevExpress.XtraTab.IXtraTabPage oTagPage)
        {
            if (dataAudioRecorder == null || oTagPage == null) return;
            controlFileManager.ActiveMe(oTagPage);
        }
		#endregion

        /// <summary>
        /// 响应主菜单项单击事件，指示弹出某一菜单
        /// </summary>
        protected void OnGetPopupMenuEvent(object sender, TGetPopupMenuArgs eArgs)
        {
            // BigClass carries the directory type of the control that wants a menu. Only
            // RecorderFileManager gets an answer here; other types leave ReturnPopupMenu untouched
            // for other listeners.
            TControlMusicDirAndFiles.MyDirType eDirType = (TControlMusicDirAndFiles.MyDirType)eArgs.BigClass;
            // The enum cast is unchecked, so a BigClass value with no named member still converts
            // and simply matches no case.
            switch (eDirType)
            {
                case TControlMusicDirAndFiles.MyDirType.RecorderFileManager:
                    eArgs.ReturnPopupMenu = popupMenuFileMan_File;
                    break;
            }
        }

        #region ---文件操作菜单---

        /// <summary>
        /// Example of the result: Refresh, then a separator, Delete File and Clear Directory, then
        /// a separator, Save files, then a separator, Copy and Move. In the designer list Save
        /// files came last.
        /// </summary>
        private void CreateMenuItemLinks_File()
        {
            PopupMenu popupMenu = popupMenuFileMan_File;
            // Drops the designer's links, which have no group separators, before adding them again
            // in display order.
            popupMenu.LinksPersistInfo.Clear(); //清除         

            AddMenuItemLink(popupMenu, file_RefreshDir, false);
            // true starts a new group, so a separator is drawn above this item.
            AddMenuItemLink(popupMenu, file_DelFile, true);
            AddMenuItemLink(popupMenu, file_ClearDir, false);
            AddMenuItemLink(popupMenu, file_PullFile, true);
            AddMenuItemLink(popupMenu, file_CopyToPlayerDir, true);
            AddMenuItemLink(popupMenu, file_MoveToPlayerDir, false);
        }

        /// <summary>
        /// Each call wraps the item in a new link. Handlers are attached per item, not per link, so
        /// relinking never adds a second click handler.
        /// </summary>
        private void AddMenuItemLink(PopupMenu oPopupMenu, BarButtonItem oMenuItem, bool bBeginGroup)
        {
            LinkPersistInfo oLinkPersistInfo = new LinkPersistInfo(oMenuItem);
            oLinkPersistInfo.BeginGroup = bBeginGroup;       //增加菜单分割线
            oPopupMenu.LinksPersistInfo.Add(oLinkPersistInfo);
        }

        #region IDirAndFileCaller 成员

        /// <summary>
        /// Example: with nRows 0 only Refresh stays enabled, and with nRows 3 all six items are
        /// enabled. The same item objects are changed on every call, so the state carries over
        /// until the next call.
        /// </summary>
        public void DoBeforePopupMenu(PopupMenu oPopupMenu, TControlMusicDirAndFiles.MyDirType eDirType, bool bMainOrDetail, int nRows, bool bRootDir)
        {
            // Refresh stays enabled even in an empty folder. Every action that needs files is
            // disabled when the list has no rows.
            bool bEnable = nRows > 0;
            file_RefreshDir.Enabled = true;
            file_DelFile.Enabled = bEnable;
            file_ClearDir.Enabled = bEnable;
            file_PullFile.Enabled = bEnable;
            file_CopyToPlayerDir.Enabled = bEnable;
            file_MoveToPlayerDir.Enabled = bEnable;
        }

        #endregion

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The bar manager and the popup menu were created with components as their container,
            // so disposing it releases them as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds three grid views with sorting, filtering, grouping and column moving turned off,
        /// plus six bar items and the popup menu. The popup's link order set here, without
        /// separators, is the list LoadPopupMenuItems reads during Init before Load replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.gridDirsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDirs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnInPlayQueueIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnFileTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.controlFileManager = new TControlMusicDirAndFiles();
            this.gridPlayQueueView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPlayingIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.backstageViewItemSeparator2 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.file_RefreshDir = new DevExpress.XtraBars.BarButtonItem();
            this.file_DelFile = new DevExpress.XtraBars.BarButtonItem();
            this.file_ClearDir = new DevExpress.XtraBars.BarButtonItem();
            this.file_CopyToPlayerDir = new DevExpress.XtraBars.BarButtonItem();
            this.file_MoveToPlayerDir = new DevExpress.XtraBars.BarButtonItem();
            this.file_PullFile = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuFileMan_File = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridDirsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFilesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlayQueueView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFileMan_File)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // gridDirsView
            // 
            this.gridDirsView.ActiveFilterEnabled = false;
            this.gridDirsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDirs});
            this.gridDirsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridDirsView.Name = "gridDirsView";
            this.gridDirsView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridDirsView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridDirsView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridDirsView.OptionsCustomization.AllowColumnMoving = false;
            this.gridDirsView.OptionsCustomization.AllowColumnResizing = false;
            this.gridDirsView.OptionsCustomization.AllowFilter = false;
            this.gridDirsView.OptionsCustomization.AllowGroup = false;
            this.gridDirsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridDirsView.OptionsCustomization.AllowSort = false;
            this.gridDirsView.OptionsMenu.EnableColumnMenu = false;
            this.gridDirsView.OptionsMenu.EnableFooterMenu = false;
            this.gridDirsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridDirsView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridDirsView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridDirsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridDirsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridDirsView.OptionsMenu.ShowSplitItem = false;
            this.gridDirsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridDirsView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridDirsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridDirsView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridDirsView.OptionsView.ShowGroupPanel = false;
            this.gridDirsView.OptionsView.ShowIndicator = false;
            // 
            // gridColumnDirs
            // 
            this.gridColumnDirs.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnDirs.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnDirs.Caption = "Directories";
            this.gridColumnDirs.FieldName = "Title";
            this.gridColumnDirs.Name = "gridColumnDirs";
            this.gridColumnDirs.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnDirs.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnDirs.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnDirs.OptionsColumn.AllowMove = false;
            this.gridColumnDirs.OptionsColumn.AllowShowHide = false;
            this.gridColumnDirs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnDirs.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnDirs.OptionsFilter.AllowFilter = false;
            this.gridColumnDirs.Visible = true;
            this.gridColumnDirs.VisibleIndex = 0;
            this.gridColumnDirs.Width = 299;
            // 
            // gridFilesView
            // 
            this.gridFilesView.ActiveFilterEnabled = false;
            this.gridFilesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnInPlayQueueIcon,
            this.columnFileTitle});
            this.gridFilesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridFilesView.Name = "gridFilesView";
            this.gridFilesView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridFilesView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridFilesView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridFilesView.OptionsCustomization.AllowColumnMoving = false;
            this.gridFilesView.OptionsCustomization.AllowColumnResizing = false;
            this.gridFilesView.OptionsCustomization.AllowFilter = false;
            this.gridFilesView.OptionsCustomization.AllowGroup = false;
            this.gridFilesView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridFilesView.OptionsCustomization.AllowSort = false;
            this.gridFilesView.OptionsMenu.EnableColumnMenu = false;
            this.gridFilesView.OptionsMenu.EnableFooterMenu = false;
            this.gridFilesView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridFilesView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridFilesView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridFilesView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridFilesView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridFilesView.OptionsMenu.ShowSplitItem = false;
            this.gridFilesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridFilesView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridFilesView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridFilesView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridFilesView.OptionsView.ShowGroupPanel = false;
            this.gridFilesView.OptionsView.ShowIndicator = false;
            // 
            // gridColumnInPlayQueueIcon
            // 
            this.gridColumnInPlayQueueIcon.Caption = "...";
            this.gridColumnInPlayQueueIcon.FieldName = "InPlayQueueIcon";
            this.gridColumnInPlayQueueIcon.Name = "gridColumnInPlayQueueIcon";
            this.gridColumnInPlayQueueIcon.OptionsColumn.AllowMove = false;
            this.gridColumnInPlayQueueIcon.OptionsColumn.AllowShowHide = false;
            this.gridColumnInPlayQueueIcon.OptionsColumn.AllowSize = false;
            this.gridColumnInPlayQueueIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnInPlayQueueIcon.OptionsColumn.FixedWidth = true;
            this.gridColumnInPlayQueueIcon.Visible = true;
            this.gridColumnInPlayQueueIcon.VisibleIndex = 0;
            this.gridColumnInPlayQueueIcon.Width = 32;
            // 
            // columnFileTitle
            // 
            this.columnFileTitle.AppearanceCell.Options.UseTextOptions = true;
            this.columnFileTitle.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.columnFileTitle.Caption = "Title";
            this.columnFileTitle.FieldName = "Title";
            this.columnFileTitle.Name = "columnFileTitle";
            this.columnFileTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.columnFileTitle.OptionsColumn.AllowIncrementalSearch = false;
            this.columnFileTitle.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.columnFileTitle.OptionsColumn.AllowMove = false;
            this.columnFileTitle.OptionsColumn.AllowShowHide = false;
            this.columnFileTitle.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.columnFileTitle.OptionsFilter.AllowAutoFilter = false;
            this.columnFileTitle.OptionsFilter.AllowFilter = false;
            this.columnFileTitle.Visible = true;
            this.columnFileTitle.VisibleIndex = 1;
            this.columnFileTitle.Width = 342;
            // 
            // controlFileManager
            // 
            this.controlFileManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlFileManager.Location = new System.Drawing.Point(0, 0);
            this.controlFileManager.Name = "controlFileManager";
            this.controlFileManager.Size = new System.Drawing.Size(530, 316);
            this.controlFileManager.TabIndex = 2;
            // 
            // gridPlayQueueView
            // 
            this.gridPlayQueueView.ActiveFilterEnabled = false;
            this.gridPlayQueueView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnPlayingIcon,
            this.columnTitle});
            this.gridPlayQueueView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridPlayQueueView.Name = "gridPlayQueueView";
            this.gridPlayQueueView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridPlayQueueView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridPlayQueueView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridPlayQueueView.OptionsCustomization.AllowColumnMoving = false;
            this.gridPlayQueueView.OptionsCustomization.AllowColumnResizing = false;
            this.gridPlayQueueView.OptionsCustomization.AllowFilter = false;
            this.gridPlayQueueView.OptionsCustomization.AllowGroup = false;
            this.gridPlayQueueView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridPlayQueueView.OptionsCustomization.AllowSort = false;
            this.gridPlayQueueView.OptionsMenu.EnableColumnMenu = false;
            this.gridPlayQueueView.OptionsMenu.EnableFooterMenu = false;
            this.gridPlayQueueView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridPlayQueueView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridPlayQueueView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridPlayQueueView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridPlayQueueView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridPlayQueueView.OptionsMenu.ShowSplitItem = false;
            this.gridPlayQueueView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridPlayQueueView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridPlayQueueView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridPlayQueueView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridPlayQueueView.OptionsView.ShowGroupPanel = false;
            this.gridPlayQueueView.OptionsView.ShowIndicator = false;
            // 
            // gridColumnPlayingIcon
            // 
            this.gridColumnPlayingIcon.Caption = "...";
            this.gridColumnPlayingIcon.FieldName = "PlayingIcon";
            this.gridColumnPlayingIcon.Name = "gridColumnPlayingIcon";
            this.gridColumnPlayingIcon.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnPlayingIcon.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnPlayingIcon.OptionsColumn.AllowMove = false;
            this.gridColumnPlayingIcon.OptionsColumn.AllowShowHide = false;
            this.gridColumnPlayingIcon.OptionsColumn.AllowSize = false;
            this.gridColumnPlayingIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnPlayingIcon.OptionsColumn.FixedWidth = true;
            this.gridColumnPlayingIcon.Visible = true;
            this.gridColumnPlayingIcon.VisibleIndex = 0;
            this.gridColumnPlayingIcon.Width = 32;
            // 
            // columnTitle
            // 
            this.columnTitle.AppearanceCell.Options.UseTextOptions = true;
            this.columnTitle.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.columnTitle.Caption = "Title";
            this.columnTitle.FieldName = "Title";
            this.columnTitle.Name = "columnTitle";
            this.columnTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.columnTitle.OptionsColumn.AllowIncrementalSearch = false;
            this.columnTitle.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.columnTitle.OptionsColumn.AllowMove = false;
            this.columnTitle.OptionsColumn.AllowShowHide = false;
            this.columnTitle.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.columnTitle.OptionsFilter.AllowAutoFilter = false;
            this.columnTitle.OptionsFilter.AllowFilter = false;
            this.columnTitle.Visible = true;
            this.columnTitle.VisibleIndex = 1;
            this.columnTitle.Width = 512;
            // 
            // backstageViewItemSeparator2
            // 
            this.backstageViewItemSeparator2.Name = "backstageViewItemSeparator2";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.file_RefreshDir,
            this.file_DelFile,
            this.file_ClearDir,
            this.file_CopyToPlayerDir,
            this.file_MoveToPlayerDir,
            this.file_PullFile});
            this.barManager1.MaxItemId = 16;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(530, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 316);
            this.barDockControlBottom.Size = new System.Drawing.Size(530, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 316);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(530, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 316);
            // 
            // file_RefreshDir
            // 
            this.file_RefreshDir.Caption = "Refresh";
            this.file_RefreshDir.Id = 17;
            this.file_RefreshDir.Name = "file_RefreshDir";
            // 
            // file_DelFile
            // 
            this.file_DelFile.Caption = "Delete File";
            this.file_DelFile.Id = 22;
            this.file_DelFile.Name = "file_DelFile";
            // 
            // file_ClearDir
            // 
            this.file_ClearDir.Caption = "Clear Directory";
            this.file_ClearDir.Id = 18;
            this.file_ClearDir.Name = "file_ClearDir";
            // 
            // file_CopyToPlayerDir
            // 
            this.file_CopyToPlayerDir.Caption = "Copy to Audio Player Directory";
            this.file_CopyToPlayerDir.Id = 20;
            this.file_CopyToPlayerDir.Name = "file_CopyToPlayerDir";
            // 
            // file_MoveToPlayerDir
            // 
            this.file_MoveToPlayerDir.Caption = "Move to Audio Player Directory";
            this.file_MoveToPlayerDir.Id = 21;
            this.file_MoveToPlayerDir.Name = "file_MoveToPlayerDir";
            // 
            // file_PullFile
            // 
            this.file_PullFile.Caption = "Save files";
            this.file_PullFile.Id = 23;
            this.file_PullFile.Name = "file_PullFile";
            // 
            // popupMenuFileMan_File
            // 
            this.popupMenuFileMan_File.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.file_RefreshDir),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_DelFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_ClearDir),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_CopyToPlayerDir),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_MoveToPlayerDir),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_PullFile)});
            this.popupMenuFileMan_File.Manager = this.barManager1;
            this.popupMenuFileMan_File.Name = "popupMenuFileMan_File";
            // 
            // FormAudioRecorderFileMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(530, 316);
            this.Controls.Add(this.controlFileManager);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAudioRecorderFileMgr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recorder file manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAudioRecorderFileMgr_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAudioRecorderFileMgr_FormClosed);
            this.Load += new System.EventHandler(this.FormAudioRecorderFileMgr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDirsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFilesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlayQueueView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFileMan_File)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
