namespace RENRITIA.JALLAZO
{
    partial class FormAudioPlayer
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAudioPlayer));
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.gridDirsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDirs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnInPlayQueueIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnFileTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabPagePlaylistEditor = new DevExpress.XtraTab.XtraTabPage();
            this.controlPlaylistEditor = new RENRITIA.JALLAZO.TControlMusicDirAndFiles();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPagePlayQueue = new DevExpress.XtraTab.XtraTabPage();
            this.controlPlayQueue = new RENRITIA.JALLAZO.TControlMusicDirAndFiles();
            this.tabPageDatabase = new DevExpress.XtraTab.XtraTabPage();
            this.controlDatabase = new RENRITIA.JALLAZO.TControlMusicDirAndFiles();
            this.tabPageFileManager = new DevExpress.XtraTab.XtraTabPage();
            this.controlFileManager = new RENRITIA.JALLAZO.TControlMusicDirAndFiles();
            this.txtSongInfo = new System.Windows.Forms.Label();
            this.gridPlayQueueView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPlayingIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkButtonRepeat = new DevExpress.XtraEditors.CheckButton();
            this.btnPause = new DevExpress.XtraEditors.SimpleButton();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPlay = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.checkButtonSequence = new DevExpress.XtraEditors.CheckButton();
            this.checkButtonRandom = new DevExpress.XtraEditors.CheckButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPlayingProgressInfoTop = new System.Windows.Forms.Label();
            this.trackBarElapsedPercent = new RENRITIA.JALLAZO.ControlMusicTrackBar();
            this.checkButtonSingle = new DevExpress.XtraEditors.CheckButton();
            this.backstageViewItemSeparator2 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPlayingSong = new System.Windows.Forms.Label();
            this.pictureBoxSong = new System.Windows.Forms.PictureBox();
            this.pictureBoxInPlayQueue = new System.Windows.Forms.PictureBox();
            this.pictureBoxPlaying = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.playlists_iReplace = new DevExpress.XtraBars.BarButtonItem();
            this.playlists_iNew = new DevExpress.XtraBars.BarButtonItem();
            this.playlists_iDelete = new DevExpress.XtraBars.BarButtonItem();
            this.playlists_iRename = new DevExpress.XtraBars.BarButtonItem();
            this.playlists_iClear = new DevExpress.XtraBars.BarButtonItem();
            this.playlist_iAddToPlayQueue = new DevExpress.XtraBars.BarButtonItem();
            this.playlist_iReplace = new DevExpress.XtraBars.BarButtonItem();
            this.playlist_iRemove = new DevExpress.XtraBars.BarButtonItem();
            this.playqueue_iRemove = new DevExpress.XtraBars.BarButtonItem();
            this.playqueue_iClear = new DevExpress.XtraBars.BarButtonItem();
            this.playqueue_iAddToPlaylist = new DevExpress.XtraBars.BarButtonItem();
            this.directories_iAdd = new DevExpress.XtraBars.BarButtonItem();
            this.directories_iReplace = new DevExpress.XtraBars.BarButtonItem();
            this.directories_iUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.files_iAddToPlayQueue = new DevExpress.XtraBars.BarButtonItem();
            this.files_iReplace = new DevExpress.XtraBars.BarButtonItem();
            this.files_iAddToPlaylist = new DevExpress.XtraBars.BarButtonItem();
            this.dir_CreateDir = new DevExpress.XtraBars.BarButtonItem();
            this.dir_RenameDir = new DevExpress.XtraBars.BarButtonItem();
            this.dir_DelDir = new DevExpress.XtraBars.BarButtonItem();
            this.dir_PushFile = new DevExpress.XtraBars.BarButtonItem();
            this.file_PushFile = new DevExpress.XtraBars.BarButtonItem();
            this.file_RenameFile = new DevExpress.XtraBars.BarButtonItem();
            this.file_DelFile = new DevExpress.XtraBars.BarButtonItem();
            this.file_PullFile = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuFileMan_Dir = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuFileMan_File = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuPlaylist = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuPlayQueue = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuDirs = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuFiles = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuPlaylists = new DevExpress.XtraBars.PopupMenu(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.timerError = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridDirsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFilesView)).BeginInit();
            this.tabPagePlaylistEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPagePlayQueue.SuspendLayout();
            this.tabPageDatabase.SuspendLayout();
            this.tabPageFileManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlayQueueView)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarElapsedPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarElapsedPercent.Properties)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInPlayQueue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlaying)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFileMan_Dir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFileMan_File)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlaylist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlayQueue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDirs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlaylists)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            this.gridDirsView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridColumnDirs.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDirs.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnDirs.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDirs.OptionsColumn.AllowMove = false;
            this.gridColumnDirs.OptionsColumn.AllowShowHide = false;
            this.gridColumnDirs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridFilesView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridColumnInPlayQueueIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            this.columnFileTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.columnFileTitle.OptionsColumn.AllowIncrementalSearch = false;
            this.columnFileTitle.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.columnFileTitle.OptionsColumn.AllowMove = false;
            this.columnFileTitle.OptionsColumn.AllowShowHide = false;
            this.columnFileTitle.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.columnFileTitle.OptionsFilter.AllowAutoFilter = false;
            this.columnFileTitle.OptionsFilter.AllowFilter = false;
            this.columnFileTitle.Visible = true;
            this.columnFileTitle.VisibleIndex = 1;
            this.columnFileTitle.Width = 342;
            // 
            // tabPagePlaylistEditor
            // 
            this.tabPagePlaylistEditor.Controls.Add(this.controlPlaylistEditor);
            this.tabPagePlaylistEditor.Name = "tabPagePlaylistEditor";
            this.tabPagePlaylistEditor.Size = new System.Drawing.Size(488, 246);
            this.tabPagePlaylistEditor.Text = "Playlists";
            // 
            // controlPlaylistEditor
            // 
            this.controlPlaylistEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPlaylistEditor.Location = new System.Drawing.Point(0, 0);
            this.controlPlaylistEditor.Name = "controlPlaylistEditor";
            this.controlPlaylistEditor.Size = new System.Drawing.Size(488, 246);
            this.controlPlaylistEditor.TabIndex = 1;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.xtraTabControl1.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 82);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabPagePlayQueue;
            this.xtraTabControl1.Size = new System.Drawing.Size(658, 252);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPagePlayQueue,
            this.tabPagePlaylistEditor,
            this.tabPageDatabase,
            this.tabPageFileManager});
            this.xtraTabControl1.TabPageWidth = 100;
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.DoubleClick += new System.EventHandler(this.xtraTabControl1_DoubleClick);
            // 
            // tabPagePlayQueue
            // 
            this.tabPagePlayQueue.Controls.Add(this.controlPlayQueue);
            this.tabPagePlayQueue.Name = "tabPagePlayQueue";
            this.tabPagePlayQueue.Size = new System.Drawing.Size(538, 246);
            this.tabPagePlayQueue.Text = "Playing(Queue)";
            // 
            // controlPlayQueue
            // 
            this.controlPlayQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPlayQueue.Location = new System.Drawing.Point(0, 0);
            this.controlPlayQueue.Name = "controlPlayQueue";
            this.controlPlayQueue.Size = new System.Drawing.Size(538, 246);
            this.controlPlayQueue.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.controlDatabase);
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Size = new System.Drawing.Size(488, 246);
            this.tabPageDatabase.Text = "Media Library";
            // 
            // controlDatabase
            // 
            this.controlDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlDatabase.Location = new System.Drawing.Point(0, 0);
            this.controlDatabase.Name = "controlDatabase";
            this.controlDatabase.Size = new System.Drawing.Size(488, 246);
            this.controlDatabase.TabIndex = 0;
            // 
            // tabPageFileManager
            // 
            this.tabPageFileManager.Controls.Add(this.controlFileManager);
            this.tabPageFileManager.Name = "tabPageFileManager";
            this.tabPageFileManager.Size = new System.Drawing.Size(488, 246);
            this.tabPageFileManager.Text = "File Manager";
            // 
            // controlFileManager
            // 
            this.controlFileManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlFileManager.Location = new System.Drawing.Point(0, 0);
            this.controlFileManager.Name = "controlFileManager";
            this.controlFileManager.Size = new System.Drawing.Size(488, 246);
            this.controlFileManager.TabIndex = 2;
            // 
            // txtSongInfo
            // 
            this.txtSongInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSongInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtSongInfo.Location = new System.Drawing.Point(541, 3);
            this.txtSongInfo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.txtSongInfo.Name = "txtSongInfo";
            this.txtSongInfo.Size = new System.Drawing.Size(54, 24);
            this.txtSongInfo.TabIndex = 36;
            this.txtSongInfo.Text = "SongInfo";
            this.txtSongInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtSongInfo.Visible = false;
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
            this.gridPlayQueueView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridColumnPlayingIcon.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnPlayingIcon.OptionsColumn.AllowMove = false;
            this.gridColumnPlayingIcon.OptionsColumn.AllowShowHide = false;
            this.gridColumnPlayingIcon.OptionsColumn.AllowSize = false;
            this.gridColumnPlayingIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            this.columnTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.columnTitle.OptionsColumn.AllowIncrementalSearch = false;
            this.columnTitle.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.columnTitle.OptionsColumn.AllowMove = false;
            this.columnTitle.OptionsColumn.AllowShowHide = false;
            this.columnTitle.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.columnTitle.OptionsFilter.AllowAutoFilter = false;
            this.columnTitle.OptionsFilter.AllowFilter = false;
            this.columnTitle.Visible = true;
            this.columnTitle.VisibleIndex = 1;
            this.columnTitle.Width = 512;
            // 
            // checkButtonRepeat
            // 
            this.checkButtonRepeat.AllowFocus = false;
            this.checkButtonRepeat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkButtonRepeat.Image = ((System.Drawing.Image)(resources.GetObject("checkButtonRepeat.Image")));
            this.checkButtonRepeat.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.checkButtonRepeat.Location = new System.Drawing.Point(271, 1);
            this.checkButtonRepeat.Margin = new System.Windows.Forms.Padding(1);
            this.checkButtonRepeat.Name = "checkButtonRepeat";
            this.checkButtonRepeat.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.checkButtonRepeat.Size = new System.Drawing.Size(43, 46);
            this.checkButtonRepeat.TabIndex = 40;
            this.checkButtonRepeat.TabStop = false;
            this.checkButtonRepeat.ToolTip = "Repeat";
            this.checkButtonRepeat.Click += new System.EventHandler(this.checkButtonRepeat_Click);
            // 
            // btnPause
            // 
            this.btnPause.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPause.Location = new System.Drawing.Point(181, 1);
            this.btnPause.Margin = new System.Windows.Forms.Padding(1);
            this.btnPause.Name = "btnPause";
            this.btnPause.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btnPause.Size = new System.Drawing.Size(43, 46);
            this.btnPause.TabIndex = 25;
            this.btnPause.ToolTip = "Pause";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnStop
            // 
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnStop.Location = new System.Drawing.Point(136, 1);
            this.btnStop.Margin = new System.Windows.Forms.Padding(1);
            this.btnStop.Name = "btnStop";
            this.btnStop.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btnStop.Size = new System.Drawing.Size(43, 46);
            this.btnStop.TabIndex = 25;
            this.btnStop.ToolTip = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnNext
            // 
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNext.Location = new System.Drawing.Point(91, 1);
            this.btnNext.Margin = new System.Windows.Forms.Padding(1);
            this.btnNext.Name = "btnNext";
            this.btnNext.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btnNext.Size = new System.Drawing.Size(43, 46);
            this.btnNext.TabIndex = 25;
            this.btnNext.ToolTip = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPlay.Image = ((System.Drawing.Image)(resources.GetObject("btnPlay.Image")));
            this.btnPlay.ImageIndex = 3;
            this.btnPlay.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPlay.Location = new System.Drawing.Point(46, 1);
            this.btnPlay.Margin = new System.Windows.Forms.Padding(1);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btnPlay.Size = new System.Drawing.Size(43, 46);
            this.btnPlay.TabIndex = 25;
            this.btnPlay.ToolTip = "Play";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.ImageIndex = 4;
            this.btnPrev.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPrev.Location = new System.Drawing.Point(1, 1);
            this.btnPrev.Margin = new System.Windows.Forms.Padding(1);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btnPrev.Size = new System.Drawing.Size(43, 46);
            this.btnPrev.TabIndex = 24;
            this.btnPrev.ToolTip = "Previous";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 10;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.checkButtonSequence, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkButtonRepeat, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnPause, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnStop, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNext, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnPlay, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnPrev, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkButtonRandom, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkButtonSingle, 8, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 30);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(662, 48);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // checkButtonSequence
            // 
            this.checkButtonSequence.AllowFocus = false;
            this.checkButtonSequence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkButtonSequence.Image = ((System.Drawing.Image)(resources.GetObject("checkButtonSequence.Image")));
            this.checkButtonSequence.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.checkButtonSequence.Location = new System.Drawing.Point(226, 1);
            this.checkButtonSequence.Margin = new System.Windows.Forms.Padding(1);
            this.checkButtonSequence.Name = "checkButtonSequence";
            this.checkButtonSequence.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.checkButtonSequence.Size = new System.Drawing.Size(43, 46);
            this.checkButtonSequence.TabIndex = 44;
            this.checkButtonSequence.TabStop = false;
            this.checkButtonSequence.ToolTip = "Sequence";
            this.checkButtonSequence.Click += new System.EventHandler(this.checkButtonSequence_Click);
            // 
            // checkButtonRandom
            // 
            this.checkButtonRandom.AllowFocus = false;
            this.checkButtonRandom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkButtonRandom.Image = ((System.Drawing.Image)(resources.GetObject("checkButtonRandom.Image")));
            this.checkButtonRandom.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.checkButtonRandom.Location = new System.Drawing.Point(316, 1);
            this.checkButtonRandom.Margin = new System.Windows.Forms.Padding(1);
            this.checkButtonRandom.Name = "checkButtonRandom";
            this.checkButtonRandom.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.checkButtonRandom.Size = new System.Drawing.Size(43, 46);
            this.checkButtonRandom.TabIndex = 42;
            this.checkButtonRandom.TabStop = false;
            this.checkButtonRandom.ToolTip = "Random";
            this.checkButtonRandom.Click += new System.EventHandler(this.checkButtonRandom_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtPlayingProgressInfoTop);
            this.panel1.Controls.Add(this.trackBarElapsedPercent);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(406, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(255, 47);
            this.panel1.TabIndex = 39;
            // 
            // txtPlayingProgressInfoTop
            // 
            this.txtPlayingProgressInfoTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtPlayingProgressInfoTop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtPlayingProgressInfoTop.Location = new System.Drawing.Point(0, 28);
            this.txtPlayingProgressInfoTop.Margin = new System.Windows.Forms.Padding(0);
            this.txtPlayingProgressInfoTop.Name = "txtPlayingProgressInfoTop";
            this.txtPlayingProgressInfoTop.Size = new System.Drawing.Size(255, 19);
            this.txtPlayingProgressInfoTop.TabIndex = 42;
            this.txtPlayingProgressInfoTop.Text = "Progress";
            this.txtPlayingProgressInfoTop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // trackBarElapsedPercent
            // 
            this.trackBarElapsedPercent.Dock = System.Windows.Forms.DockStyle.Top;
            this.trackBarElapsedPercent.EditValue = null;
            this.trackBarElapsedPercent.Location = new System.Drawing.Point(0, 0);
            this.trackBarElapsedPercent.Name = "trackBarElapsedPercent";
            this.trackBarElapsedPercent.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarElapsedPercent.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarElapsedPercent.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarElapsedPercent.Size = new System.Drawing.Size(255, 45);
            this.trackBarElapsedPercent.TabIndex = 41;
            this.trackBarElapsedPercent.EditValueChanged += new System.EventHandler(this.trackBarElapsedPercent_EditValueChanged);
            // 
            // checkButtonSingle
            // 
            this.checkButtonSingle.AllowFocus = false;
            this.checkButtonSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkButtonSingle.Image = ((System.Drawing.Image)(resources.GetObject("checkButtonSingle.Image")));
            this.checkButtonSingle.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.checkButtonSingle.Location = new System.Drawing.Point(361, 1);
            this.checkButtonSingle.Margin = new System.Windows.Forms.Padding(1);
            this.checkButtonSingle.Name = "checkButtonSingle";
            this.checkButtonSingle.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.checkButtonSingle.Size = new System.Drawing.Size(43, 46);
            this.checkButtonSingle.TabIndex = 43;
            this.checkButtonSingle.TabStop = false;
            this.checkButtonSingle.ToolTip = "Single Song Mode";
            this.checkButtonSingle.Click += new System.EventHandler(this.checkButtonSingle_Click);
            // 
            // backstageViewItemSeparator2
            // 
            this.backstageViewItemSeparator2.Name = "backstageViewItemSeparator2";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tlpMain.Controls.Add(this.xtraTabControl1, 0, 2);
            this.tlpMain.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tlpMain.Controls.Add(this.panel2, 0, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpMain.Size = new System.Drawing.Size(664, 372);
            this.tlpMain.TabIndex = 32;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.Controls.Add(this.lblPlayingSong, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxSong, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxInPlayQueue, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxPlaying, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSongInfo, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(662, 27);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lblPlayingSong
            // 
            this.lblPlayingSong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPlayingSong.Location = new System.Drawing.Point(46, 1);
            this.lblPlayingSong.Margin = new System.Windows.Forms.Padding(1);
            this.lblPlayingSong.Name = "lblPlayingSong";
            this.lblPlayingSong.Size = new System.Drawing.Size(491, 25);
            this.lblPlayingSong.TabIndex = 33;
            this.lblPlayingSong.Text = "Playing Song...";
            this.lblPlayingSong.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxSong
            // 
            this.pictureBoxSong.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSong.BackgroundImage")));
            this.pictureBoxSong.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxSong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxSong.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxSong.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.pictureBoxSong.Name = "pictureBoxSong";
            this.pictureBoxSong.Size = new System.Drawing.Size(39, 22);
            this.pictureBoxSong.TabIndex = 0;
            this.pictureBoxSong.TabStop = false;
            // 
            // pictureBoxInPlayQueue
            // 
            this.pictureBoxInPlayQueue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxInPlayQueue.BackgroundImage")));
            this.pictureBoxInPlayQueue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxInPlayQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxInPlayQueue.Location = new System.Drawing.Point(601, 3);
            this.pictureBoxInPlayQueue.Name = "pictureBoxInPlayQueue";
            this.pictureBoxInPlayQueue.Size = new System.Drawing.Size(24, 21);
            this.pictureBoxInPlayQueue.TabIndex = 34;
            this.pictureBoxInPlayQueue.TabStop = false;
            this.pictureBoxInPlayQueue.Visible = false;
            // 
            // pictureBoxPlaying
            // 
            this.pictureBoxPlaying.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxPlaying.BackgroundImage")));
            this.pictureBoxPlaying.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxPlaying.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxPlaying.Location = new System.Drawing.Point(631, 3);
            this.pictureBoxPlaying.Name = "pictureBoxPlaying";
            this.pictureBoxPlaying.Size = new System.Drawing.Size(28, 21);
            this.pictureBoxPlaying.TabIndex = 35;
            this.pictureBoxPlaying.TabStop = false;
            this.pictureBoxPlaying.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblError);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 338);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(658, 33);
            this.panel2.TabIndex = 2;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(9, 10);
            this.lblError.Margin = new System.Windows.Forms.Padding(3, 2, 3, 4);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(45, 14);
            this.lblError.TabIndex = 0;
            this.lblError.Text = "Error : ";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.playlists_iReplace,
            this.playlists_iNew,
            this.playlists_iDelete,
            this.playlists_iRename,
            this.playlists_iClear,
            this.playlist_iAddToPlayQueue,
            this.playlist_iReplace,
            this.playlist_iRemove,
            this.playqueue_iRemove,
            this.playqueue_iClear,
            this.playqueue_iAddToPlaylist,
            this.directories_iAdd,
            this.directories_iReplace,
            this.directories_iUpdate,
            this.files_iAddToPlayQueue,
            this.files_iReplace,
            this.files_iAddToPlaylist,
            this.dir_CreateDir,
            this.dir_RenameDir,
            this.dir_DelDir,
            this.dir_PushFile,
            this.file_PushFile,
            this.file_RenameFile,
            this.file_DelFile,
            this.file_PullFile});
            this.barManager1.MaxItemId = 16;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 372);
            this.barDockControlBottom.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 372);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(664, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 372);
            // 
            // playlists_iReplace
            // 
            this.playlists_iReplace.Caption = "Load Playlist";
            this.playlists_iReplace.Id = 0;
            this.playlists_iReplace.Name = "playlists_iReplace";
            // 
            // playlists_iNew
            // 
            this.playlists_iNew.Caption = "New";
            this.playlists_iNew.Id = 1;
            this.playlists_iNew.Name = "playlists_iNew";
            // 
            // playlists_iDelete
            // 
            this.playlists_iDelete.Caption = "Delete";
            this.playlists_iDelete.Id = 2;
            this.playlists_iDelete.Name = "playlists_iDelete";
            // 
            // playlists_iRename
            // 
            this.playlists_iRename.Caption = "Rename";
            this.playlists_iRename.Id = 3;
            this.playlists_iRename.Name = "playlists_iRename";
            // 
            // playlists_iClear
            // 
            this.playlists_iClear.Caption = "Clear";
            this.playlists_iClear.Id = 4;
            this.playlists_iClear.Name = "playlists_iClear";
            // 
            // playlist_iAddToPlayQueue
            // 
            this.playlist_iAddToPlayQueue.Caption = "Add to Playing(Queue)";
            this.playlist_iAddToPlayQueue.Id = 5;
            this.playlist_iAddToPlayQueue.Name = "playlist_iAddToPlayQueue";
            // 
            // playlist_iReplace
            // 
            this.playlist_iReplace.Caption = "Replace";
            this.playlist_iReplace.Id = 6;
            this.playlist_iReplace.Name = "playlist_iReplace";
            // 
            // playlist_iRemove
            // 
            this.playlist_iRemove.Caption = "Remove";
            this.playlist_iRemove.Id = 7;
            this.playlist_iRemove.Name = "playlist_iRemove";
            // 
            // playqueue_iRemove
            // 
            this.playqueue_iRemove.Caption = "Remove";
            this.playqueue_iRemove.Id = 8;
            this.playqueue_iRemove.Name = "playqueue_iRemove";
            // 
            // playqueue_iClear
            // 
            this.playqueue_iClear.Caption = "Clear";
            this.playqueue_iClear.Id = 9;
            this.playqueue_iClear.Name = "playqueue_iClear";
            // 
            // playqueue_iAddToPlaylist
            // 
            this.playqueue_iAddToPlaylist.Caption = "Add to Playlist";
            this.playqueue_iAddToPlaylist.Id = 10;
            this.playqueue_iAddToPlaylist.Name = "playqueue_iAddToPlaylist";
            // 
            // directories_iAdd
            // 
            this.directories_iAdd.Caption = "Add to Playing(Queue)";
            this.directories_iAdd.Id = 11;
            this.directories_iAdd.Name = "directories_iAdd";
            // 
            // directories_iReplace
            // 
            this.directories_iReplace.Caption = "Replace Playing(Queue) with Folder";
            this.directories_iReplace.Id = 12;
            this.directories_iReplace.Name = "directories_iReplace";
            // 
            // directories_iUpdate
            // 
            this.directories_iUpdate.Caption = "Update Library";
            this.directories_iUpdate.Id = 13;
            this.directories_iUpdate.Name = "directories_iUpdate";
            // 
            // files_iAddToPlayQueue
            // 
            this.files_iAddToPlayQueue.Caption = "Add to Playing(Queue)";
            this.files_iAddToPlayQueue.Id = 14;
            this.files_iAddToPlayQueue.Name = "files_iAddToPlayQueue";
            // 
            // files_iReplace
            // 
            this.files_iReplace.Caption = "Replace Playing(Queue)";
            this.files_iReplace.Id = 15;
            this.files_iReplace.Name = "files_iReplace";
            // 
            // files_iAddToPlaylist
            // 
            this.files_iAddToPlaylist.Caption = "Add To Playlist";
            this.files_iAddToPlaylist.Id = 16;
            this.files_iAddToPlaylist.Name = "files_iAddToPlaylist";
            // 
            // dir_CreateDir
            // 
            this.dir_CreateDir.Caption = "Create Dir";
            this.dir_CreateDir.Id = 17;
            this.dir_CreateDir.Name = "dir_CreateDir";
            // 
            // dir_RenameDir
            // 
            this.dir_RenameDir.Caption = "Rename Dir";
            this.dir_RenameDir.Id = 18;
            this.dir_RenameDir.Name = "dir_RenameDir";
            // 
            // dir_DelDir
            // 
            this.dir_DelDir.Caption = "Delete Dir";
            this.dir_DelDir.Id = 19;
            this.dir_DelDir.Name = "dir_DelDir";
            // 
            // dir_PushFile
            // 
            this.dir_PushFile.Caption = "Add Files";
            this.dir_PushFile.Id = 20;
            this.dir_PushFile.Name = "dir_PushFile";
            // 
            // file_PushFile
            // 
            this.file_PushFile.Caption = "Add Files";
            this.file_PushFile.Id = 20;
            this.file_PushFile.Name = "file_PushFile";
            // 
            // file_RenameFile
            // 
            this.file_RenameFile.Caption = "Rename File";
            this.file_RenameFile.Id = 21;
            this.file_RenameFile.Name = "file_RenameFile";
            // 
            // file_DelFile
            // 
            this.file_DelFile.Caption = "Delete File";
            this.file_DelFile.Id = 22;
            this.file_DelFile.Name = "file_DelFile";
            // 
            // file_PullFile
            // 
            this.file_PullFile.Caption = "Save files";
            this.file_PullFile.Id = 23;
            this.file_PullFile.Name = "file_PullFile";
            // 
            // popupMenuFileMan_Dir
            // 
            this.popupMenuFileMan_Dir.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.dir_CreateDir),
            new DevExpress.XtraBars.LinkPersistInfo(this.dir_RenameDir),
            new DevExpress.XtraBars.LinkPersistInfo(this.dir_DelDir),
            new DevExpress.XtraBars.LinkPersistInfo(this.dir_PushFile)});
            this.popupMenuFileMan_Dir.Manager = this.barManager1;
            this.popupMenuFileMan_Dir.Name = "popupMenuFileMan_Dir";
            // 
            // popupMenuFileMan_File
            // 
            this.popupMenuFileMan_File.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.file_PushFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_RenameFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_DelFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.file_PullFile)});
            this.popupMenuFileMan_File.Manager = this.barManager1;
            this.popupMenuFileMan_File.Name = "popupMenuFileMan_File";
            // 
            // popupMenuPlaylist
            // 
            this.popupMenuPlaylist.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.playlist_iAddToPlayQueue, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.playlist_iReplace),
            new DevExpress.XtraBars.LinkPersistInfo(this.playlist_iRemove)});
            this.popupMenuPlaylist.Manager = this.barManager1;
            this.popupMenuPlaylist.Name = "popupMenuPlaylist";
            // 
            // popupMenuPlayQueue
            // 
            this.popupMenuPlayQueue.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.playqueue_iRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.playqueue_iClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.playqueue_iAddToPlaylist)});
            this.popupMenuPlayQueue.Manager = this.barManager1;
            this.popupMenuPlayQueue.Name = "popupMenuPlayQueue";
            // 
            // popupMenuDirs
            // 
            this.popupMenuDirs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.directories_iAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.directories_iReplace),
            new DevExpress.XtraBars.LinkPersistInfo(this.directories_iUpdate)});
            this.popupMenuDirs.Manager = this.barManager1;
            this.popupMenuDirs.Name = "popupMenuDirs";
            // 
            // popupMenuFiles
            // 
            this.popupMenuFiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.files_iAddToPlayQueue),
            new DevExpress.XtraBars.LinkPersistInfo(this.files_iReplace),
            new DevExpress.XtraBars.LinkPersistInfo(this.files_iAddToPlaylist)});
            this.popupMenuFiles.Manager = this.barManager1;
            this.popupMenuFiles.Name = "popupMenuFiles";
            // 
            // popupMenuPlaylists
            // 
            this.popupMenuPlaylists.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.playlists_iReplace),
            new DevExpress.XtraBars.LinkPersistInfo(this.playlists_iNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.playlists_iDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.playlists_iRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.playlists_iClear)});
            this.popupMenuPlaylists.Manager = this.barManager1;
            this.popupMenuPlaylists.Name = "popupMenuPlaylists";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // timerError
            // 
            this.timerError.Interval = 1000;
            this.timerError.Tick += new System.EventHandler(this.timerError_Tick);
            // 
            // FormAudioPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(664, 372);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormAudioPlayer";
            this.ShowInTaskbar = false;
            this.Text = "Audio Player";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAudioPlayer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAudioPlayer_FormClosed);
            this.Load += new System.EventHandler(this.FormAudioPlayer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDirsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFilesView)).EndInit();
            this.tabPagePlaylistEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPagePlayQueue.ResumeLayout(false);
            this.tabPageDatabase.ResumeLayout(false);
            this.tabPageFileManager.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPlayQueueView)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarElapsedPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarElapsedPercent)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInPlayQueue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlaying)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFileMan_Dir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFileMan_File)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlaylist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlayQueue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDirs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlaylists)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Views.Grid.GridView gridDirsView;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirs;
        public DevExpress.XtraBars.BarButtonItem playlists_iReplace;
        protected DevExpress.XtraBars.BarButtonItem playlists_iNew;
        protected DevExpress.XtraBars.BarButtonItem playlists_iDelete;
        protected DevExpress.XtraBars.BarButtonItem playlists_iRename;
        protected DevExpress.XtraBars.BarButtonItem playlists_iClear;
        protected DevExpress.XtraBars.BarButtonItem playlist_iAddToPlayQueue;
        protected DevExpress.XtraBars.BarButtonItem playlist_iReplace;
        protected DevExpress.XtraBars.BarButtonItem playlist_iRemove;
        protected DevExpress.XtraBars.BarButtonItem playqueue_iRemove;
        protected DevExpress.XtraBars.BarButtonItem playqueue_iClear;
        protected DevExpress.XtraBars.BarButtonItem playqueue_iAddToPlaylist;
        protected DevExpress.XtraBars.BarButtonItem directories_iAdd;
        protected DevExpress.XtraBars.BarButtonItem directories_iReplace;
        protected DevExpress.XtraBars.BarButtonItem directories_iUpdate;
        protected DevExpress.XtraBars.BarButtonItem files_iAddToPlayQueue;
        protected DevExpress.XtraBars.BarButtonItem files_iReplace;
        protected DevExpress.XtraBars.BarButtonItem files_iAddToPlaylist;
        protected DevExpress.XtraBars.BarButtonItem dir_CreateDir;
        protected DevExpress.XtraBars.BarButtonItem dir_RenameDir;
        protected DevExpress.XtraBars.BarButtonItem dir_DelDir;
        protected DevExpress.XtraBars.BarButtonItem dir_PushFile;
        protected DevExpress.XtraBars.BarButtonItem file_PushFile;
        protected DevExpress.XtraBars.BarButtonItem file_RenameFile;
        protected DevExpress.XtraBars.BarButtonItem file_DelFile;
        protected DevExpress.XtraBars.BarButtonItem file_PullFile;
        protected DevExpress.XtraBars.PopupMenu popupMenuFileMan_Dir;
        protected DevExpress.XtraBars.PopupMenu popupMenuFileMan_File;
        protected DevExpress.XtraBars.PopupMenu popupMenuPlaylist;
        protected DevExpress.XtraBars.PopupMenu popupMenuPlayQueue;
        protected DevExpress.XtraBars.PopupMenu popupMenuDirs;
        protected DevExpress.XtraBars.PopupMenu popupMenuFiles;
        protected DevExpress.XtraBars.PopupMenu popupMenuPlaylists;
        private DevExpress.XtraGrid.Views.Grid.GridView gridFilesView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInPlayQueueIcon;
        private DevExpress.XtraGrid.Columns.GridColumn columnFileTitle;
        private DevExpress.XtraTab.XtraTabPage tabPagePlaylistEditor;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraEditors.CheckButton checkButtonRandom;
        private DevExpress.XtraEditors.CheckButton checkButtonSingle;
        private System.Windows.Forms.PictureBox pictureBoxPlaying;
        private DevExpress.XtraTab.XtraTabPage tabPageFileManager;
        private TControlMusicDirAndFiles controlFileManager;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label txtPlayingProgressInfoTop;
        private DevExpress.XtraEditors.CheckButton checkButtonSequence;
        private System.Windows.Forms.Label txtSongInfo;
        private DevExpress.XtraTab.XtraTabPage tabPagePlayQueue;
        private DevExpress.XtraTab.XtraTabPage tabPageDatabase;
        private DevExpress.XtraGrid.Views.Grid.GridView gridPlayQueueView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPlayingIcon;
        private DevExpress.XtraGrid.Columns.GridColumn columnTitle;
        private DevExpress.XtraEditors.CheckButton checkButtonRepeat;
        private DevExpress.XtraEditors.SimpleButton btnPause;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPlay;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator2;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblPlayingSong;
        private System.Windows.Forms.PictureBox pictureBoxSong;
        private System.Windows.Forms.PictureBox pictureBoxInPlayQueue;
        private ControlMusicTrackBar trackBarElapsedPercent;
        private TControlMusicDirAndFiles controlPlaylistEditor;
        private TControlMusicDirAndFiles controlPlayQueue;
        private TControlMusicDirAndFiles controlDatabase;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Timer timerError;
    }
}
