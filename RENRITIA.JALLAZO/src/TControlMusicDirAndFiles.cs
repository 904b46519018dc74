/*
 * Shows a two-pane list whose left grid holds directories or playlists and whose right grid holds
 * songs or files, and turns user actions into commands for an audio player or a remote client
 * device, depending on the mode given to Init. Init stores the mode, core data and popup-menu
 * caller, then subscribes grid events and application-wide events. Double-clicks, left-row focus
 * changes, the Delete key and popup-menu items all route to do_cmd_* calls on the player or to
 * modal TFormSetProgress dialogs for the device. Player replies come back through
 * ModuleDataChangedEvent and are marshalled to the UI thread, then rebound into the grids by
 * ReceivdMpdItemList. Device replies come back directly from each dialog's ReturnMpdItemss. The
 * push, pull and copy failure lists are filled by file events while their progress dialogs are
 * open, and are then offered for retry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RENRITIA.DrawLib;
using RENRITIA.Interfaces;

using RENRITIA.JALLAZO.Extends;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// A user control whose behaviour depends on one mode set once in Init; most action methods
    /// first check that mode and return at once when it does not match.
    /// </summary>
    public class TControlMusicDirAndFiles : UserControl
    {

        /// <summary>
        /// Selects which panes, captions and commands apply. The byte value is compared with
        /// TMenuItemClickArgs.ActiveDirType and passed as an int in TGetPopupMenuArgs, so the
        /// numeric values must stay in step with the menu provider.
        /// </summary>
        public enum MyDirType : byte
        {
            UnKnown			= 0,
            PlayQueue		= 1,
            Database		= 2,
            PlaylistEditor	= 3,
            FileManager		= 4,
            RecorderFileManager	= 5
        };

        /// <summary>
        /// Title of the root row in the left grid. It is turned into an empty string before it is
        /// sent as a directory argument, it is left out of file paths, and DelDir refuses a row
        /// with this title.
        /// </summary>
        private const string C_AllDirs			= "../";
        /// <summary>
        /// Directory argument used in recorder mode in place of a focused left row. It is the
        /// DirName for pulls and copies, the ListDirs argument, the argument of Clear Dir, and the
        /// prefix of files to delete.
        /// </summary>
        private const string C_RecorderDirs		= "[RecorderRootDir]";
        /// <summary>
        /// SaveAsPath given to copy and move requests that take files out of the recorder
        /// directory.
        /// </summary>
        private const string C_AudioPlayerRecorderDirs	= "Recorders";

        /// <summary>
        /// Set only when Init receives a DataAudioPlayer. The PlayQueue, Database and
        /// PlaylistEditor code paths call it directly, so those modes depend on Init having
        /// received one.
        /// </summary>
        private DataAudioPlayer m_DataAudioPlayer = null;

        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Left pane; its focused row chooses the directory or playlist that the right pane shows.
        /// </summary>
        public ControlGridControlDrop gridMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMain;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirs;
        /// <summary>
        /// Right pane of songs or files; its selected rows feed the add, pull and copy actions.
        /// </summary>
        public ControlGridControlDrop gridDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewDetail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnItemIcon;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTitle;
		
        private MyDirType	m_DirType = MyDirType.UnKnown;
        /// <summary>
        /// Cast from the CDataBase passed to Init. Its App.EventManager is the event source, and
        /// its BeginUpdate/EndUpdate pair wraps each rebind; the focus and double-click handlers
        /// return early while IsUpdating is true.
        /// </summary>
        private	RENRITIA.JALLAZO.Extends.TDataBaseExtend m_CoreData = null;
        /// <summary>
        /// Lets SafeAddHandlers and SafeRemoveHandlers run any number of times without subscribing
        /// or unsubscribing twice.
        /// </summary>
        private Boolean m_bAddHandlers = false;
        /// <summary>
        /// Initial folder shown in GetSaveAsPath's folder browser.
        /// </summary>
        private string m_SaveAsPath = "";

        /// <summary>
        /// Holds the list that is currently bound to gridMain. UpdateLeftMainGrid replaces it, and
        /// name-uniqueness checks and local inserts or removals act on it, so it must stay the same
        /// object as the grid's DataSource.
        /// </summary>
        private TMpdItemBindingList m_LeftDirList =  new TMpdItemBindingList();		
        /// <summary>
        /// Holds the list that is currently bound to gridDetail. UpdateRightDetailGrid replaces it,
        /// and the file event handlers add rows to it or remove rows from it.
        /// </summary>
        private TMpdItemBindingList m_RightItemList = new TMpdItemBindingList();

        /// <summary>
        /// Delegate kept for reuse by BeginInvoke in OnModuleAttrChanged; it is created the first
        /// time an event arrives off the UI thread.
        /// </summary>
        private	DelegateModuleAttrChanged m_ModuleAttrChangedPtr = null; 
        /// <summary>
        /// Each Send*Files method recreates its failure list before opening its progress dialog.
        /// The matching On*FileEvent handler appends the files that did not succeed, and after the
        /// dialog closes the list is offered for a retry.
        /// </summary>
        private TMpdFileList m_PushFailedFiles = null; 
        private TMpdFileList m_PullFailedFiles = null; 
        private TMpdFileList m_CopyFailedFiles = null; 
        /// <summary>
        /// Callback that adjusts a popup menu's items just before the menu is shown.
        /// </summary>
        private IDirAndFileCaller m_DirAndFileCaller = null;
        /// <summary>
        /// Created lazily by AddFileSizeMBColumn, only for the two file-manager modes;
        /// SetGridDataSource best-fits it after each detail rebind when it exists.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFileSizeMB = null;

        private System.ComponentModel.IContainer components = null;

        //-------------------------------------------------------------------------------
        public TControlMusicDirAndFiles()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        //-------------------------------------------------------------------------------
        public void Init(
            MyDirType eDirType,
            CDataBase oCoreData,
            IDirAndFileCaller oDirAndFileCaller
		)
        {
            // The mode must be stored before SafeAddHandlers and the switch below, because both of
            // them and every later handler read it.
            m_DirType = eDirType;
            m_DirAndFileCaller = oDirAndFileCaller;
            // Any other kind of core data leaves m_DataAudioPlayer null, so only the file-manager
            // modes work without a player.
            if (oCoreData is DataAudioPlayer)
            {
                m_DataAudioPlayer = (DataAudioPlayer)oCoreData;
            }
            // This cast is unconditional; core data that is not a TDataBaseExtend throws
            // InvalidCastException here, before any handler is subscribed.
            m_CoreData =  (RENRITIA.JALLAZO.Extends.TDataBaseExtend)oCoreData;
            // Called after m_CoreData is set because SafeAddHandlers reads m_CoreData.App. Calling
            // Init a second time does not subscribe a second time.
            SafeAddHandlers();

            // PlayQueue shows only the queue and RecorderFileManager works on the fixed recorder
            // directory, so both hide the left pane; every other mode shows it again.
            if               (eDirType == MyDirType.PlayQueue)
                splitContainer2.Panel1Collapsed = true;
            else if          (eDirType == MyDirType.RecorderFileManager)
                splitContainer2.Panel1Collapsed = true;
            else 
                splitContainer2.Panel1Collapsed = false;

            // Sets the left column caption and the detail grid style for each mode; the UnKnown
            // mode keeps the designer defaults and single selection.
            switch (m_DirType)
            {
                case MyDirType.PlayQueue :
                    gridColumnDirs.Caption 			= "PlayQueue";
                    SetGridStyle(gridviewDetail, true);
                    break;

                case MyDirType.Database :
                    gridColumnDirs.Caption 			= "Directories";
                    SetGridStyle(gridviewDetail, true);
                    break;

                case MyDirType.PlaylistEditor :
                    gridColumnDirs.Caption 			= "Playlists";
                    SetGridStyle(gridviewDetail, true);
                    break;

                case MyDirType.FileManager :
                    gridColumnDirs.Caption 			= "Directories";
                    // Only the file managers show file sizes, so only they get the extra column.
                    AddFileSizeMBColumn();
                    SetGridStyle(gridviewDetail, true);
                    break;

                case MyDirType.RecorderFileManager :
                    gridColumnDirs.Caption 			= "Directories";
                    AddFileSizeMBColumn();
                    SetGridStyle(gridviewDetail, true);
                    break;
            }
            
        }

        //-------------------------------------------------------------------------------
        private void AddFileSizeMBColumn()
        {
            // The null check stops a repeated Init from adding a second size column to the detail
            // view.
            if (gridColumnFileSizeMB==null)
            {
                // 
                // gridColumnFileSizeMB
                // 
                this.gridColumnFileSizeMB = new DevExpress.XtraGrid.Columns.GridColumn();
                this.gridColumnFileSizeMB.AppearanceCell.Options.UseTextOptions = true;
                this.gridColumnFileSizeMB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                this.gridColumnFileSizeMB.Caption = "FileSize(MB)";
                this.gridColumnFileSizeMB.FieldName = "FileSizeMB";
                this.gridColumnFileSizeMB.Name = "gridColumnFileSizeMB";
                this.gridColumnFileSizeMB.Visible = true;
                // Position 2 puts the size column after the icon column (0) and the title column
                // (1) from InitializeComponent.
                this.gridColumnFileSizeMB.VisibleIndex = 2;
                this.gridColumnFileSizeMB.Width = 75;
                this.gridColumnFileSizeMB.AppearanceHeader.Options.UseTextOptions = true;
                this.gridColumnFileSizeMB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                // The column binds to the FileSizeMB field of the items in the detail list.
                this.gridviewDetail.Columns.Add(this.gridColumnFileSizeMB);
            }
        }

        //-------------------------------------------------------------------------------
        public void InitUI()
        {
            // Does nothing before Init has supplied core data.
            if (m_CoreData==null) return;

            // Clearing runs inside the same BeginUpdate/EndUpdate bracket as every rebind in this
            // class, so handlers that check IsUpdating stay quiet while the sources are reset.
            m_CoreData.BeginUpdate();
            ClearGrids();
            m_CoreData.EndUpdate();
        }

        //-------------------------------------------------------------------------------
        private void ClearGrids()
        {
            // Only unbinds the grids; m_LeftDirList and m_RightItemList keep their lists.
            gridMain.DataSource = null;
            gridDetail.DataSource = null;
        }

        //-------------------------------------------------------------------------------
        public MyDirType DirType
        {
            get { return m_DirType; }
        }

        #region SafeAddHandlers, SafeRemoveHandlers
        //--------------------------------------------------------------------
        private void SafeAddHandlers()
        {
            // Returns at once if handlers are already attached, so repeated Init calls add
            // nothing.
            if (m_bAddHandlers==true) return;
            // FocusedRowChanged is hooked on the main view only, so moving focus in the detail
            // grid sends no command. Double-click, right-click and Delete are hooked on both
            // grids.
            DevExpress.XtraGrid.Views.Grid.GridView gvMain					= GetMainView(gridMain);
            ControlGridControlDrop gridControlMain 							= this.gridMain; 

            gvMain.FocusedRowChanged 										+= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
            gridControlMain.MouseDoubleClick 								+= new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDoubleClick);
            gridControlMain.MouseUp											+= new MouseEventHandler(Grid_MouseUp);
            gvMain.KeyDown													+= new KeyEventHandler(oGridView_KeyDown);
            
            // The detail grid shares the same double-click, mouse-up and key handlers as the main
            // grid; each handler decides by comparing sender with the grid or its MainView.
            DevExpress.XtraGrid.Views.Grid.GridView gvDetail 				= GetMainView(gridDetail);
            ControlGridControlDrop gridControlDetail 						= this.gridDetail; 
            gridControlDetail.MouseDoubleClick 								+= new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDoubleClick);
            gridControlDetail.MouseUp										+= new MouseEventHandler(Grid_MouseUp);
            gvDetail.KeyDown												+= new KeyEventHandler(oGridView_KeyDown);

            
            
            // 模块数据更新检测
            if (m_CoreData != null)
            {
                RENRITIA.JALLAZO.Extends.TApplicationJALLAZO oApp = m_CoreData.App;	// 必须是m_CoreData.App，不是CConfig.App，因为多个CoreData，及多个窗口，则可能不一样
                // These application-wide events reach every subscribed control, so each handler
                // filters for itself: by mode, and for menu clicks also by core data.
                oApp.EventManager.ModuleDataChangedEvent						+= OnModuleAttrChanged;
                oApp.EventManager.MenuItemClick									+= this.OnMenuItemClick;
                oApp.EventManager.PushedFileEvent								+= this.OnPushedFileEvent;
                oApp.EventManager.PulledFileEvent								+= this.OnPulledFileEvent;
                oApp.EventManager.CopyedFileEvent								+= this.OnCopyedFileEvent;
            }
            // Set only after every subscription has been made, so a throw partway through would
            // leave the flag false.
            m_bAddHandlers = true;
        }

        //--------------------------------------------------------------------
        public void SafeRemoveHandlers()
        {
            // Must be called by the owner before the control is discarded; otherwise the
            // EventManager's delegates keep this instance reachable and it keeps reacting to
            // events.
            if (m_bAddHandlers==false) return;
            DevExpress.XtraGrid.Views.Grid.GridView gvMain					= GetMainView(gridMain);
            ControlGridControlDrop gridControlMain 							= this.gridMain; 

            // Removing a newly created delegate works because delegate equality compares the
            // target and the method, not the delegate instance.
            gvMain.FocusedRowChanged 										-= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
            gridControlMain.MouseDoubleClick 								-= new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDoubleClick);
            gridControlMain.MouseUp											-= new MouseEventHandler(Grid_MouseUp);
            gvMain.KeyDown													-= new KeyEventHandler(oGridView_KeyDown);

            DevExpress.XtraGrid.Views.Grid.GridView gvDetail 				= GetMainView(gridDetail);
            ControlGridControlDrop gridControlDetail 						= this.gridDetail; 
            gridControlDetail.MouseDoubleClick 								-= new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDoubleClick);
            gridControlDetail.MouseUp										-= new MouseEventHandler(Grid_MouseUp);
            gvDetail.KeyDown												-= new KeyEventHandler(oGridView_KeyDown);
            
            
            // 模块数据更新检测
            if (m_CoreData != null)
            {
                RENRITIA.JALLAZO.Extends.TApplicationJALLAZO oApp = m_CoreData.App;	// 必须是m_CoreData.App，不是CConfig.App，因为多个CoreData，及多个窗口，则可能不一样
                oApp.EventManager.ModuleDataChangedEvent						-= OnModuleAttrChanged;
                oApp.EventManager.MenuItemClick									-= this.OnMenuItemClick;
                oApp.EventManager.PushedFileEvent								-= this.OnPushedFileEvent;
                oApp.EventManager.PulledFileEvent								-= this.OnPulledFileEvent;
                oApp.EventManager.CopyedFileEvent								-= this.OnCopyedFileEvent;
            }

            // Cleared last so that a later SafeAddHandlers can attach again.
            m_bAddHandlers = false;
        }
        #endregion


        #region PopupMenuActions
        //--------------------------------------------------------------------
        protected void OnMenuItemClick(object sender, RENRITIA.JALLAZO.Extends.TMenuItemClickArgs eArgs)
        {
            // Only can get the menu item which belong to me
            if (eArgs.CoreDataExtend != m_CoreData) return;
            // The second filter keeps a click from acting in a control of another mode on the same
            // core data, such as a PlayQueue beside a PlaylistEditor.
            if (eArgs.ActiveDirType != (byte)m_DirType) return;

            // Routes by the menu item's name string, which must match the names used by the popup
            // menu provider; an unknown name is ignored. Most targets check m_DirType again
            // themselves.
            switch (eArgs.MenuItemName)
            {
                case "playqueue_iRemove" :
                    playqueue_iRemove();
                    break;
                    
                case "playqueue_iClear" :
                    playqueue_iClear();
                    break;
                    
                case "playqueue_iAddToPlaylist" :
                    playqueue_iAddToPlaylist();
                    break;
                    
                case "playlists_iReplace" :
                    playlists_iReplace();
                    break;
                    
                case "playlists_iNew" :
                    playlists_iNew();
                    break;
                    
                case "playlists_iDelete" :
                    playlists_iDelete();
                    break;
                    
                case "playlists_iRename" :
                    playlists_iRename();
                    break;

                    
                case "playlists_iClear" :
                    playlists_iClear();
                    break;
                    
                case "playlist_iAddToPlayQueue" :
                    playlist_iAddToPlayQueue();
                    break;
                    
                case "playlist_iReplace" :
                    playlist_iReplace();
                    break;
                    
                case "playlist_iRemove" :
                    playlist_iRemove();
                    break;

                case "directories_iAdd" :
                    directories_iAdd();
                    break;

                case "directories_iReplace" :
                    directories_iReplace();
                    break;

                case "directories_iUpdate" :
                    directories_iUpdate();
                    break;

                case "files_iAddToPlayQueue" :
                    files_iAddToPlayQueue();
                    break;

                case "files_iReplace" :
                    files_iReplace();
                    break;

                case "files_iAddToPlaylist" :
                    files_iAddToPlaylist();
                    break;

                    
                case "dir_CreateDir" :
                    dir_CreateDir();
                    break;
                    
                case "dir_RenameDir" :
                    dir_RenameDir();
                    break;
                    
                case "dir_DelDir" :
                    dir_DelDir();
                    break;
                    
                case "dir_PushFile" :
                    dir_PushFile();
                    break;
                    
                    
                case "file_PushFile" :
                    file_PushFile();
                    break;
                    
                case "file_RenameFile" :
                    file_RenameFile();
                    break;

                
                case "file_DelFile" :
                    file_DelFile();
                    break;
                    
                case "file_PullFile" :
                    file_PullFile();
                    break;
                    
                    
                case "file_ClearDir" :
                    file_ClearDir();
                    break;
                    
                case "file_RefreshDir" :
                    file_RefreshDir();
                    break;
                    
                case "file_CopyToPlayerDir" :
                    file_CopyToPlayerDir();
                    break;

                case "file_MoveToPlayerDir" :
                    file_MoveToPlayerDir();
                    break;
            }

        }

        /// <summary>
        /// Every local list change ends here so that the grid redraws from the list it is bound to.
        /// </summary>
        private void RefreshGridDatasource(ControlGridControlDrop oGrid)
        {
            oGrid.RefreshDataSource(); 
        }
        /// <summary>
        /// Takes no parameters, so it fits MethodInvoker and the file event handlers can post it to
        /// the UI thread.
        /// </summary>
        private void RefreshDetailGridDNS()
        {
            RefreshGridDatasource(gridDetail); 
        }
        private void RefreshMainGridDNS()
        {
            RefreshGridDatasource(gridMain); 
        }

        /// <summary>
        /// Sends one add command for every row in the detail grid, not only the selected ones. With
        /// titles "a.mp3" and "b.mp3" the argument becomes "a.mp3;b.mp3". An empty list sends
        /// nothing.
        /// </summary>
        private void directories_iAdd()
        {
            if (m_DirType != MyDirType.Database) return; 
            TMpdItemBindingList oRightItemList = (TMpdItemBindingList)gridDetail.DataSource; 
            if (oRightItemList==null) return; 
            String sTitle = ""; 
            // Only the first title is appended without a separator, so the joined string has no
            // leading ";".
            foreach (TMpdItem onerow in oRightItemList)
            {
                if (sTitle.Length<1)
                    sTitle = onerow.Title; 
                else 
                    sTitle = (sTitle + ";" + onerow.Title); 
            }
            if (sTitle.Length>0)
            {
                // After the add, playlist("") requests the play queue listing again; ActiveMe uses
                // the same call to fill the PlayQueue mode.
                m_DataAudioPlayer.do_cmd_add(sTitle);
                m_DataAudioPlayer.do_cmd_playlist("");
            }
            RefreshGridDatasource(gridDetail); 
        }

        /// <summary>
        /// Works like directories_iAdd, but first stops playback and clears the queue so that the
        /// listed songs replace it.
        /// </summary>
        private void directories_iReplace()
        {
            if (m_DirType != MyDirType.Database) return; 
            TMpdItemBindingList oRightItemList = (TMpdItemBindingList)gridDetail.DataSource; 
            if (oRightItemList==null) return; 
            // Stop must come before clear, and both must come before the add, so the new songs
            // land in an emptied queue.
            m_DataAudioPlayer.do_cmd_stop(); 
            m_DataAudioPlayer.do_cmd_clear(); 
            String sTitle = ""; 
            foreach (TMpdItem onerow in oRightItemList)
            {
                if (sTitle.Length<1)
                    sTitle = onerow.Title; 
                else 
                    sTitle = (sTitle + ";" + onerow.Title); 
            }
            if (sTitle.Length>0)
            {
                m_DataAudioPlayer.do_cmd_add(sTitle);
                m_DataAudioPlayer.do_cmd_playlist("");
            }
            RefreshGridDatasource(gridDetail); 
        }
        /// <summary>
        /// Sends stop and then update, pumps pending window messages, and then re-runs the main
        /// grid's double-click logic to list the focused directory again. That handler never reads
        /// its MouseEventArgs, so null is accepted.
        /// </summary>
        private void directories_iUpdate()
        {
            if (m_DirType != MyDirType.Database) return; 
            m_DataAudioPlayer.do_cmd_stop(); 
            m_DataAudioPlayer.do_cmd_update(); 
            Application.DoEvents(); 
            Grid_MouseDoubleClick(gridMain, null); 
        }

        /// <summary>
        /// Works in Database and PlaylistEditor modes. GetSelectedFileList drops duplicates and
        /// sorts by title, so selecting "b", "a" and "b" sends "a;b". An empty selection sends
        /// nothing.
        /// </summary>
        private void files_iAddToPlayQueue()
        {
            if (m_DirType==MyDirType.Database || m_DirType==MyDirType.PlaylistEditor)
            {
                SortedList<String, String> all_SelectedFilesList = GetSelectedFileList(); 
		        if (all_SelectedFilesList!=null)
		        {
                    String sTitle = ""; 
                    foreach (String onerow in all_SelectedFilesList.Values)
                    {
                        if (sTitle.Length<1)
                            sTitle = onerow;
                        else 
                            sTitle = (sTitle + ";" + onerow); 
                    }
                    if (sTitle.Length>0)
                    {
                        m_DataAudioPlayer.do_cmd_add(sTitle); 
                        m_DataAudioPlayer.do_cmd_playlist(""); 
                        RefreshGridDatasource(gridDetail); 
                    }
		        }
            }
        }

        /// <summary>
        /// Database mode only. Uses the focused detail row, not the selection: the queue is stopped
        /// and cleared, that single title is added, the queue listing is requested, and play is
        /// sent with an empty argument.
        /// </summary>
        private void files_iReplace()
        {
            if (m_DirType==MyDirType.Database) 
            {
                TMpdItem oRow = GetDetailGridFocusedRow_MpdItem();  
                if (oRow!=null)
                {
                    m_DataAudioPlayer.do_cmd_stop(); 
                    m_DataAudioPlayer.do_cmd_clear(); 
                    m_DataAudioPlayer.do_cmd_add(oRow.Title);
                    m_DataAudioPlayer.do_cmd_playlist("");
                    m_DataAudioPlayer.do_cmd_play("");
                }
            }
        }

        /// <summary>
        /// Works in Database, PlayQueue and PlaylistEditor modes. Shows the player's playlists in a
        /// dialog; in PlaylistEditor mode the focused playlist is handed to the dialog as its
        /// preselected name. Nothing happens without a selection or if the dialog is not confirmed
        /// with OK.
        /// </summary>
        private void files_iAddToPlaylist()
        {
            if (m_DirType==MyDirType.Database 
                || m_DirType==MyDirType.PlayQueue 
                || m_DirType==MyDirType.PlaylistEditor
            )
            {
                SortedList<String, String> all_SelectedFilesList = GetSelectedFileList(); 
		        if (all_SelectedFilesList==null) return; 
		        if (all_SelectedFilesList.Count<1) return; 
		        
                String sOldPlaylistName = ""; 
                if (m_DirType==MyDirType.PlaylistEditor)
                {
                    TMpdItem oMainRow = GetMainGridFocusedRow_MpdItem(); 
                    if (oMainRow!=null) 
                        sOldPlaylistName = oMainRow.Title; 
                }
		        
		        FormAudioPlayerPlaylsits oForm = new FormAudioPlayerPlaylsits(m_DataAudioPlayer.PlaylistMpdItems, sOldPlaylistName); 
				if (oForm.ShowDialog() == DialogResult.OK)
				{
                    TMpdItem oOldRow =  oForm.ChoosedMpdItem;
                    if (oOldRow!=null)
                    {
                        // Traced for the selected titles "a", "b" and "c" with the chosen playlist
                        // "P": the first title is kept bare, and each later title is prefixed with
                        // ";P|", giving "a;P|b;P|c".
                        String sTitles = ""; 
                        foreach (String oneFileTitle in all_SelectedFilesList.Values)
                        {
                            if (sTitles.Length<1)
                                sTitles = oneFileTitle; 
                            else 
                                sTitles = sTitles + ";" + oOldRow.Title + "|" + oneFileTitle; 	// playlistadd老playlist song;老playlist song;xxx|song;xxx|song
                        }
                        
                        // Sends the chosen playlist title and the built string as one playlistadd
                        // command.
                        m_DataAudioPlayer.do_cmd_playlistadd(oOldRow.Title, sTitles); 
                    }
				}
            }
        }
        #endregion


        #region PlayQueue
        //--------------------------------------------------------------------
        private void playqueue_iRemove()
        {
            // Removes the focused queue row by its PosInPlayQueue. The row is dropped locally
            // first so the grid updates at once, then the queue listing is requested again.
            if (m_DirType != MyDirType.PlayQueue) return;
            
            TMpdItem oUISelectedDetailRow = GetDetailGridFocusedRow_MpdItem();
            if (oUISelectedDetailRow==null) return; 
            
            m_DataAudioPlayer.do_cmd_del(oUISelectedDetailRow.PosInPlayQueue.ToString()); 
            RemoveGridRowByMpdItem(gridDetail, oUISelectedDetailRow); 
            m_DataAudioPlayer.do_cmd_playlist(""); 
        }

        //--------------------------------------------------------------------
        private void playqueue_iClear()
        {
            // Clears the queue on the player, empties the bound list in place, and then asks for
            // the queue listing again.
            if (m_DirType != MyDirType.PlayQueue) return;
            
            m_DataAudioPlayer.do_cmd_clear();
            ClearGrid(gridDetail);
            m_DataAudioPlayer.do_cmd_playlist(""); 
        }
        
        //--------------------------------------------------------------------
        private void playqueue_iAddToPlaylist()
        {
            // files_iAddToPlaylist accepts PlayQueue mode, so the selected queue rows are the
            // songs that get added.
            files_iAddToPlaylist(); 
        }
        #endregion


            #region Playlists
        //--------------------------------------------------------------------
        public void loadPlaylist(String name, Boolean replace)
        {
            // Public helper. When replace is true it stops playback and clears the queue before
            // the load, so the playlist replaces the queue instead of being added to it.
            if        (replace)
            {
                m_DataAudioPlayer.do_cmd_stop();
                m_DataAudioPlayer.do_cmd_clear();
            }

            if        (m_DataAudioPlayer.do_cmd_load(name)==true)
            {
            }

        }

        //--------------------------------------------------------------------
        private void playlists_iReplace()
        {
            // Replaces the queue with the playlist focused in the left grid; a double-click on the
            // left grid in PlaylistEditor mode also comes here.
            if (m_DirType != MyDirType.PlaylistEditor) return;
            
            TMpdItem oUISelectedMainRow = GetMainGridFocusedRow_MpdItem();
            if (oUISelectedMainRow!=null) 
            {
                loadPlaylist(oUISelectedMainRow.Title, true); 
            }
	        
            UpdateCurrentSong(0); 
        }

        //--------------------------------------------------------------------
        private void playlists_iNew()
        {
            // Asks for a name and returns if the dialog is cancelled. The name is checked against
            // the playlist titles in m_LeftDirList, a match is refused, and after save ActiveMe
            // requests lsplaylists so the left grid is refilled by ReceivdMpdItemList.
            if (m_DirType != MyDirType.PlaylistEditor) return;
            
            String sNewName = ""; 
            if (TMsgBox.GetNameModal("New Playlist", "Playlist Name", "", ref sNewName))
            {
                if (m_LeftDirList!=null)
                {
                    TMpdItem oFound = m_LeftDirList.FindByTitle(sNewName);
                    if (oFound!=null)
                    {
                        CMsgBox.MsgBoxErr("Playlist name already existed."); 
                        return;
                    }
                }
                m_DataAudioPlayer.do_cmd_save(sNewName);
                ActiveMe(this); 
            }
        }

        //--------------------------------------------------------------------
        private void playlists_iDelete()
        {
            // Removes the focused playlist on the player, drops its row locally, and then requests
            // the playlist list again through ActiveMe.
            if (m_DirType != MyDirType.PlaylistEditor) return;
            
            TMpdItem oUISelectedMainRow = GetMainGridFocusedRow_MpdItem();
            if (oUISelectedMainRow!=null) 
            {
                m_DataAudioPlayer.do_cmd_rm(oUISelectedMainRow.Title); 
                RemoveGridRowByMpdItem(gridMain, oUISelectedMainRow); 
                ActiveMe(this);
           }
        }

        //--------------------------------------------------------------------
        private void playlists_iRename()
        {
            // The duplicate check allows the match to be the row being renamed, so confirming the
            // unchanged name is not an error.
            if (m_DirType != MyDirType.PlaylistEditor) return;
            
            TMpdItem oUISelectedMainRow = GetMainGridFocusedRow_MpdItem();
            if (oUISelectedMainRow!=null) 
            {
                String sNewName = ""; 
                if (TMsgBox.GetNameModal("Rename Playlist", "Playlist Name", oUISelectedMainRow.Title, ref sNewName))
                {
                    if (m_LeftDirList!=null)
                    {
                        TMpdItem oFound = m_LeftDirList.FindByTitle(sNewName);
                        if (oFound!=null)
                        {
                            if (oFound!=oUISelectedMainRow)
                            {
                                CMsgBox.MsgBoxErr("Playlist name already existed."); 
                                return;
                            }
                        }
                    }
                    m_DataAudioPlayer.do_cmd_playlistrename(oUISelectedMainRow.Title, sNewName);
                    // Updates the row's title locally for immediate display; the lsplaylists reply
                    // later rebinds the left grid with the player's own list.
                    oUISelectedMainRow.Title = sNewName; 
                    RefreshGridDatasource(gridMain); 
                    m_DataAudioPlayer.do_cmd_lsplaylists();
                }
            }
        }

        //--------------------------------------------------------------------
        private void playlists_iClear()
        {
            // Empties the focused playlist on the player and requests its contents again; the
            // detail grid is cleared locally in the meantime.
            if (m_DirType != MyDirType.PlaylistEditor) return;
            
            TMpdItem oUISelectedMainRow = GetMainGridFocusedRow_MpdItem();
            if (oUISelectedMainRow!=null) 
            {
                m_DataAudioPlayer.do_cmd_playlistclear(oUISelectedMainRow.Title); 
                m_DataAudioPlayer.do_cmd_playlist(oUISelectedMainRow.Title); 
                ClearGrid(gridDetail);
		    }
        }
        #endregion


        #region Playlist
        //--------------------------------------------------------------------
        private void playlist_iAddToPlayQueue()
        {
            // Same path as files_iAddToPlayQueue, which accepts PlaylistEditor mode.
            files_iAddToPlayQueue(); 
        }

        //--------------------------------------------------------------------
        private void playlist_iReplace()
        {
            // Replaces the queue with the single focused song of the playlist and sends play with
            // an empty argument.
            if (m_DirType != MyDirType.PlaylistEditor) return;
            TMpdItem oUISelectedDetailRow = GetDetailGridFocusedRow_MpdItem();
            if (oUISelectedDetailRow==null) return;

            m_DataAudioPlayer.do_cmd_stop();
            m_DataAudioPlayer.do_cmd_clear();
            m_DataAudioPlayer.do_cmd_add(oUISelectedDetailRow.Title); 
            m_DataAudioPlayer.do_cmd_playlist(""); 
            m_DataAudioPlayer.do_cmd_play("");
        }

        //--------------------------------------------------------------------
        private void playlist_iRemove()
        {
            // Both a focused playlist and a focused song are required; the command names the song
            // by title within that playlist.
            if (m_DirType != MyDirType.PlaylistEditor) return;
            
            TMpdItem oUISelectedMainRow = GetMainGridFocusedRow_MpdItem();
            TMpdItem oUISelectedDetailRow = GetDetailGridFocusedRow_MpdItem();
            if ((oUISelectedMainRow != null) && (oUISelectedDetailRow != null))
            {
                m_DataAudioPlayer.do_cmd_playlistdelete(oUISelectedMainRow.Title, oUISelectedDetailRow.Title); 
                RemoveGridRowByMpdItem(gridDetail,oUISelectedDetailRow); 
            }
        }
        #endregion
            

        #region Dirs

        //--------------------------------------------------------------------
        private void dir_CreateDir()
        {
            // FileManager mode only, and only while the current client exists and is not closed.
            // Each device operation in this class follows the same pattern: it sets Args and
            // ProcessID on a TFormSetProgress, shows it modally, and reads Status, ErrorMsg and
            // ReturnMpdItemss back.
            if (m_DirType != MyDirType.FileManager) return;
             
            TClientDevice oClient = CurrentClient; 
            if ((oClient==null) || (oClient.Closed)) return; 
            
            String sNewName = ""; 
            if (!TMsgBox.GetNameModal("Create Dir", "Dir Name", "", ref sNewName)) return; 
            if (sNewName==null)
            {
                TMsgBox.MsgBoxErr("Dir name is empty."); 
                return; 
            }
            
		    // The progress form uses the App of this control's core data and the chosen client
		    // device; the Args order has to match what the process ID expects.
		    TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
		    oForm.Args = new object[] { sNewName }; 
            oForm.ProcessID = MyProcessID.CreateDir; 
		    oForm.Text = "Create Dir"; 
	        oForm.ShowDialog(this); 
		    // Results are copied out before Dispose, which is why every dialog pattern in this
		    // class reads all three values first.
		    MyReplyStatus Status = oForm.Status;
            String ErrorMsg = oForm.ErrorMsg;
		    TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
		    oForm.Dispose();
		    if (Status == MyReplyStatus.Success)
	        {
                if (m_LeftDirList!=null)
                {
                    // On success a directory row with size 0 is added locally instead of listing
                    // the device again.
                    m_LeftDirList.AddObject(MyMpdEntityType.MPD_ENTITY_TYPE_DIRECTORY, sNewName, 0); 
                    RefreshGridDatasource(gridMain); 
                }
	        }
	        else
	        {
	            // A failure without an error message is silent.
	            if (!String.IsNullOrEmpty(ErrorMsg))
		            CMsgBox.MsgBoxErr(ErrorMsg); 
	        }
            
        }


        //--------------------------------------------------------------------
        private void dir_RenameDir()
        {
            // Renames the focused left-grid directory, passing Args as old title then new title.
            if (m_DirType != MyDirType.FileManager) return;
             
            TClientDevice oClient = CurrentClient; 
            if ((oClient==null) || (oClient.Closed)) return; 
            
            TMpdItem oRow = GetMainGridFocusedRow_MpdItem(); 
            if (oRow==null) return; 
            
            String sNewName = ""; 
            if (!TMsgBox.GetNameModal("Rename Dir", "Dir Name", oRow.Title, ref sNewName)) return; 

		    TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
		    oForm.Args = new object[] {oRow.Title, sNewName}; 
            oForm.ProcessID = MyProcessID.RenameDir; 
		    oForm.Text = "Rename Dir"; 
	        oForm.ShowDialog(this); 
		    MyReplyStatus Status = oForm.Status;
            String ErrorMsg = oForm.ErrorMsg;
		    TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
		    oForm.Dispose();
		    if (Status == MyReplyStatus.Success)
	        {
                // The check is on the list, but the change is made to the focused row object
                // itself, which is an item of that list.
                if (m_LeftDirList!=null)
                {
                    // 成功后，在UI上也重命名相应的行
                    oRow.Title = sNewName; 
                    RefreshGridDatasource(gridMain); 
                }
	        }
	        else
	        {
	            if (!String.IsNullOrEmpty(ErrorMsg))
		            CMsgBox.MsgBoxErr(ErrorMsg); 
	        }
        }


        //--------------------------------------------------------------------
        private void dir_DelDir()
        {
            // Refuses the root row before any device call, because its title stands for the
            // player's root directory.
            if (m_DirType != MyDirType.FileManager) return;
             
            TClientDevice oClient = CurrentClient; 
            if ((oClient==null) || (oClient.Closed)) return; 
            
            TMpdItem oRow = GetMainGridFocusedRow_MpdItem(); 
            if (oRow==null) return; 
            if (oRow.Title == C_AllDirs) 
            {
                TMsgBox.MsgBoxErr("Cannot delete the audio player root dir."); 
                return; 
            }

		    TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
		    oForm.Args = new object[] { oRow.Title }; 
            oForm.ProcessID = MyProcessID.DelDir; 
		    oForm.Text = "Delete Dir";  
	        oForm.ShowDialog(this); 
		    MyReplyStatus Status = oForm.Status;
            String ErrorMsg = oForm.ErrorMsg;
		    TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
		    oForm.Dispose();
		    if (Status == MyReplyStatus.Success)
	        {
                if (m_LeftDirList!=null)
                {
                    // Removes the same row object that was focused, so the list keeps its other
                    // rows in order.
                    m_LeftDirList.Remove(oRow); 
                    RefreshGridDatasource(gridMain); 
                }
	        }
	        else
	        {
	            if (!String.IsNullOrEmpty(ErrorMsg))
		            CMsgBox.MsgBoxErr(ErrorMsg); 
	        }
        }

        //--------------------------------------------------------------------
        private void dir_PushFile()
        {
            // A push started from the directory menu goes through the same path as one started
            // from the file menu.
            file_PushFile(); 
        }

        #endregion


        #region Files

        //--------------------------------------------------------------------
        private void file_PushFile()
        {
            if (m_DirType != MyDirType.FileManager) return;
             
            TClientDevice oClient = CurrentClient; 
            if ((oClient==null) || (oClient.Closed)) return; 

            
            // 手动选择待上载的文件
            TMpdFileList oPushFiles = GetPushFileList(); 
            // GetPushFileList returns an empty list, never null, when the file dialog is
            // cancelled, so the count check is what stops a cancelled push.
            if (oPushFiles==null) return; 
            if (oPushFiles.Count<1) return; 

            // 要添加文件的目录
            String sDir = ""; 
            // The target is the focused left row; with no focus or with the root row focused, the
            // directory stays "" and files go to the root.
            TMpdItem oRow = GetMainGridFocusedRow_MpdItem(); 
            if (oRow!=null)
            {
                sDir = oRow.Title; 
                if (sDir==C_AllDirs) sDir = ""; 
            }
            oPushFiles.DirName = sDir; 
            
            // 发送文件
            SendPushFiles(oClient, oPushFiles); 
        }

        //--------------------------------------------------------------------
        private void SendPushFiles(TClientDevice dev, TMpdFileList oPushFiles)
        {
            // A fresh failure list is created for each attempt and OnPushedFileEvent fills this
            // field while the progress dialog is open. On a retry the old list is passed in as
            // oPushFiles while a new list takes over the field, so the two never alias. Retrying
            // continues until nothing fails or the result dialog is not confirmed with OK.
            m_PushFailedFiles = new TMpdFileList(); 
            m_PushFailedFiles.DirName = oPushFiles.DirName; 
            TFormPushFilesProgress oForm = new TFormPushFilesProgress(m_CoreData.App, dev, oPushFiles); 
            oForm.ShowDialog(); 
            MyReplyStatus Status = oForm.Status;
            String ErrorMsg = oForm.ErrorMsg;
            oForm.Dispose();
            if (m_PushFailedFiles.Count>0)
            {
                // The result dialog lists the failed files; pressing OK resends exactly those
                // files to the same DirName.
                TFormHandleFilesResult oForm2 = new TFormHandleFilesResult(m_PushFailedFiles, "Failed to send file list", true); 
                DialogResult eRes = oForm2.ShowDialog(); 
                oForm2.Dispose(); 
                if (eRes == DialogResult.OK)
                {
                    SendPushFiles(dev, m_PushFailedFiles);  // 重发
                }
            }
        }

        //-------------------------------------------------------------------------------
        private void SendPullFiles(TClientDevice dev, TMpdFileList oPullFiles)
        {
            // Same retry loop as SendPushFiles; SaveAsPath is carried over as well so that a retry
            // saves to the same local folder.
            m_PullFailedFiles = new TMpdFileList(); 
            m_PullFailedFiles.DirName = oPullFiles.DirName; 
            m_PullFailedFiles.SaveAsPath = oPullFiles.SaveAsPath; 
            TFormPullFilesProgress oForm = new TFormPullFilesProgress(m_CoreData.App, dev, oPullFiles); 
            oForm.ShowDialog(); 
            MyReplyStatus Status = oForm.Status;
            String ErrorMsg = oForm.ErrorMsg;
            oForm.Dispose();
            if (m_PullFailedFiles.Count>0)
            {
                TFormHandleFilesResult oForm2 = new TFormHandleFilesResult(m_PullFailedFiles, "Failed to pull file list", false); 
                DialogResult eRes = oForm2.ShowDialog(); 
                oForm2.Dispose(); 
                if (eRes == DialogResult.OK)
                {
                    SendPullFiles(dev, m_PullFailedFiles);  // 重发
                }
            }
        }

        //-------------------------------------------------------------------------------
        private void SendCopyFiles(TClientDevice dev, TMpdFileList oCopyFiles)
        {
            // Same retry loop; CopyOrCut is carried over because OnCopyedFileEvent reads it from
            // m_CopyFailedFiles to decide whether to remove moved rows.
            m_CopyFailedFiles = new TMpdFileList(); 
            m_CopyFailedFiles.DirName = oCopyFiles.DirName;
            m_CopyFailedFiles.SaveAsPath = oCopyFiles.SaveAsPath;
            m_CopyFailedFiles.CopyOrCut = oCopyFiles.CopyOrCut;

            TFormCopyFilesProgress oForm = new TFormCopyFilesProgress(m_CoreData.App, dev, oCopyFiles); 
            oForm.ShowDialog(); 
            MyReplyStatus Status = oForm.Status;
            String ErrorMsg = oForm.ErrorMsg;
            oForm.Dispose();
            if (m_CopyFailedFiles.Count>0)
            {
                TFormHandleFilesResult oForm2 = new TFormHandleFilesResult(m_CopyFailedFiles, "Failed to copy file", false); 
                DialogResult eRes = oForm2.ShowDialog(); 
                oForm2.Dispose(); 
                if (eRes == DialogResult.OK)
                {
                    SendCopyFiles(dev, m_CopyFailedFiles);  // 重发
                }
            }
        }

        //--------------------------------------------------------------------
        private void file_RenameFile()
        {
            // Builds device paths from the focused directory and file. With the directory "Music",
            // the file "a.mp3" and the new name "b.mp3", Args become "Music/a.mp3" and
            // "Music/b.mp3"; with the root row focused, both names stay bare.
            if (m_DirType != MyDirType.FileManager) return;
             
            TClientDevice oClient = CurrentClient; 
            if ((oClient==null) || (oClient.Closed)) return; 
            
            TMpdItem oParentDirRow = GetMainGridFocusedRow_MpdItem(); 
            TMpdItem oRow = GetDetailGridFocusedRow_MpdItem(); 
            if ((oRow==null) || (oParentDirRow==null)) return; 
            
            String sOldFileName = oRow.Title; 
            String sNewName = ""; 
            if (!TMsgBox.GetNameModal("Rename File", "File Name", oRow.Title, ref sNewName)) return; 
            // Keeps the bare new name, because the grid row shows only the file name and not the
            // path.
            String sRetName = sNewName; 
            if (oParentDirRow.Title != C_AllDirs)
            {
                sNewName = oParentDirRow.Title + "/" + sNewName; 
                sOldFileName = oParentDirRow.Title + "/" + sOldFileName; 
            }

		    TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
		    oForm.Args = new object[] { sOldFileName, sNewName };
            oForm.ProcessID = MyProcessID.RenameFile; 
		    oForm.Text = "Rename File";  
	        oForm.ShowDialog(this); 
		    MyReplyStatus Status = oForm.Status;
            String ErrorMsg = oForm.ErrorMsg;
		    TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
		    oForm.Dispose();
		    if (Status == MyReplyStatus.Success)
	        {
                if (m_RightItemList!=null)
                {
                    // update rename on ui
                    oRow.Title = sRetName; 
                    RefreshGridDatasource(gridDetail); 
                }
	        }
	        else
	        {
	            if (!String.IsNullOrEmpty(ErrorMsg))
		            CMsgBox.MsgBoxErr(ErrorMsg); 
	        }
        }



        //--------------------------------------------------------------------
        private void file_DelFile()
        {
            // Works in both file-manager modes. In recorder mode the parent is the recorder
            // placeholder, so deleting "x.wav" sends "[RecorderRootDir]/x.wav"; in FileManager
            // mode the focused left row is the parent.
            if        (m_DirType == MyDirType.FileManager 
                   || m_DirType == MyDirType.RecorderFileManager
            )
            {
                TClientDevice oClient = CurrentClient; 
                if ((oClient==null) || (oClient.Closed)) return; 
                
                TMpdItem oRow = GetDetailGridFocusedRow_MpdItem(); 
                if (oRow==null) return; 
                
                String sParentDir = "";
                if        (m_DirType == MyDirType.RecorderFileManager
                        ) 
                {
                    sParentDir = C_RecorderDirs; 
                    
                }
                else
                {
                    TMpdItem oParentDirRow = GetMainGridFocusedRow_MpdItem(); 
                    if (oParentDirRow==null) 
                        return; 
                    sParentDir = oParentDirRow.Title; 
                }
                
                String sFileName = oRow.Title; 
                
                // The recorder placeholder never equals the root title, so recorder files are
                // always prefixed; only FileManager's root row sends a bare name.
                if ((sParentDir != C_AllDirs))
                {
                    sFileName = sParentDir + "/" + sFileName; 
                }
                
                TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
                oForm.Args = new object[] { sFileName }; 
                oForm.ProcessID = MyProcessID.DelFile; 
                oForm.Text = "Delete File"; 
                oForm.ShowDialog(this); 
                MyReplyStatus Status = oForm.Status;
                String ErrorMsg = oForm.ErrorMsg;
                TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
                oForm.Dispose();
                if (Status == MyReplyStatus.Success)
                {
                    if (m_RightItemList!=null)
                    {
                        // Removes the focused file row locally on success, without listing the
                        // device again.
                        m_RightItemList.Remove(oRow); 
                        RefreshGridDatasource(gridDetail); 
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(ErrorMsg))
                        CMsgBox.MsgBoxErr(ErrorMsg); 
                }
            }
        }


        
        //--------------------------------------------------------------------
        private void file_PullFile()
        {
            // Asks for the local folder first; a cancelled folder dialog returns "", which ends
            // the action before any files are collected.
            if        (m_DirType == MyDirType.FileManager 
                   || m_DirType == MyDirType.RecorderFileManager
            )
            {
                TClientDevice oClient = CurrentClient; 
                if ((oClient==null) || (oClient.Closed)) return; 
                
                // 手动选择另存文件的目录
                String sSaveAsPath = GetSaveAsPath(); 
                if (String.IsNullOrEmpty(sSaveAsPath)) return; 

                // 哪些文件需要另存
                TMpdFileList oPullFiles = GetPullFileList(); 
                // Recorder mode has no visible left pane, so the DirName that GetPullFileList took
                // from the left grid is replaced with the recorder placeholder.
                if (m_DirType == MyDirType.RecorderFileManager)
                    oPullFiles.DirName = C_RecorderDirs; 
                oPullFiles.SaveAsPath = sSaveAsPath; 
                // Checked after the properties are set; with no selected detail rows nothing is
                // sent.
                if (oPullFiles.Count<1) return; 

                SendPullFiles(oClient, oPullFiles); 
            }
        }

        //-------------------------------------------------------------------------------
        private void file_ClearDir()
        {
            // Recorder mode only. Sends DelDir with the recorder placeholder, empties the local
            // list on success, and re-lists the recorder directory whether or not it succeeded.
            if (m_DirType == MyDirType.RecorderFileManager)
            {
                TClientDevice oClient = CurrentClient; 
                if ((oClient==null) || (oClient.Closed)) return; 
                
                TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
                oForm.Args = new object[] { C_RecorderDirs }; 
                oForm.ProcessID = MyProcessID.DelDir; 
                oForm.Text = "Clear Dir";  
                oForm.ShowDialog(this); 
                MyReplyStatus Status = oForm.Status;
                String ErrorMsg = oForm.ErrorMsg;
                TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
                oForm.Dispose();
                if (Status == MyReplyStatus.Success)
                {
                    if (m_RightItemList!=null)
                    {
                        m_RightItemList.Clear(); 
                        RefreshDetailGridDNS(); 
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(ErrorMsg))
                        CMsgBox.MsgBoxErr(ErrorMsg); 
                }
                
                // update list
                ActiveMe(this); 
            }
        }

        //-------------------------------------------------------------------------------
        private void file_RefreshDir()
        {
            // Recorder mode only; listing again goes through ActiveMe and DoListDirs.
            if (m_DirType == MyDirType.RecorderFileManager)
            {
                ActiveMe(this); 
            }
        }

        //-------------------------------------------------------------------------------
        private void file_CopyToPlayerDir()
        {
            // Copies the selected recorder files into the player's Recorders directory; CopyOrCut
            // 1 keeps the source rows in the grid.
            if (m_DirType == MyDirType.RecorderFileManager)
            {
                TClientDevice oClient = CurrentClient; 
                if ((oClient==null) || (oClient.Closed)) return; 
                
                TMpdFileList oCopyFiles = GetPullFileList(); 
                oCopyFiles.DirName = C_RecorderDirs; 
                oCopyFiles.SaveAsPath = C_AudioPlayerRecorderDirs; 
                oCopyFiles.CopyOrCut = 1; //copy
                if (oCopyFiles.Count<1) return; 

                SendCopyFiles(oClient, oCopyFiles); 
            }
        }

        //-------------------------------------------------------------------------------
        private void file_MoveToPlayerDir()
        {
            // The same as the copy, but CopyOrCut 0 makes OnCopyedFileEvent remove each
            // successfully moved file from the grid.
            if (m_DirType == MyDirType.RecorderFileManager)
            {
                TClientDevice oClient = CurrentClient; 
                if ((oClient==null) || (oClient.Closed)) return; 
                
                TMpdFileList oCopyFiles = GetPullFileList(); 
                oCopyFiles.DirName = C_RecorderDirs; 
                oCopyFiles.SaveAsPath = C_AudioPlayerRecorderDirs; 
                oCopyFiles.CopyOrCut = 0; //cut
                if (oCopyFiles.Count<1) return; 

                SendCopyFiles(oClient, oCopyFiles); 
            }
        }
        #endregion


        //--------------------------------------------------------------------
        protected void OnModuleAttrChanged(object sender, TModuleAttrChangedArgsJALLAZO eArgs) 
        {
            // Changes raised by the UI itself are ignored. Off the UI thread the event is posted
            // with BeginInvoke, which returns at once, so the raising thread is not blocked while
            // the grids rebind.
            if        (eArgs.SenderType==MySenderTypeJALLAZO.SenderType_ByUI)
            { 
                return;	
            }
            
            if        (this.InvokeRequired) 
            {
                if (m_ModuleAttrChangedPtr == null) m_ModuleAttrChangedPtr = new DelegateModuleAttrChanged(this.OnModuleDataChangedEvent); 
                this.BeginInvoke(m_ModuleAttrChangedPtr,new object[] { sender, eArgs});	
            }
            else 
            {
                OnModuleDataChangedEvent(sender, eArgs);	
            }
        }

        //--------------------------------------------------------------------
        private void OnModuleDataChangedEvent(object sender, TModuleAttrChangedArgsJALLAZO eArgs) 
        {
            // Only two attribute types are acted on: a new item list triggers a rebind, and a song
            // position change moves the playing marker.
            EnumAttrType eAttrType = (EnumAttrType)eArgs.AttrType;

            if (eArgs.SenderType != MySenderTypeJALLAZO.SenderType_ByUI)
	        {
                if        (eAttrType == EnumAttrType.MusicPlr_MpdItemList
                    )
                {
                    ReceivdMpdItemList();
                }
                else if   (eAttrType == EnumAttrType.MusicPlr_Song_Pos)
                {
                    UpdateCurrentSong();
                }
            }
        }
        
        //--------------------------------------------------------------------
        private void ReceivdMpdItemList()
        {
            // Takes the player's latest reply and routes it by mode and by the reply's properties,
            // so each control accepts only the replies it can show.
            TMpdItemBindingLists oMpdItemss=null; 
            // The lock covers only reading the reference; the lists inside the reply are used
            // after the lock is released.
            lock (m_DataAudioPlayer)
            {
                oMpdItemss = m_DataAudioPlayer.MpdItemss;
            }
            
            if (oMpdItemss==null) return; 
            String sCmd = oMpdItemss.Cmd; 
            
            // PlayQueue takes only replies marked as belonging to the play queue and binds their
            // songs to the detail grid.
            if (m_DirType == MyDirType.PlayQueue)
            {
                if (oMpdItemss.BelongToPlayQueue)
                {
                    // 不接收别的带有目录列表和歌曲列表的cmd
                    UpdateRightDetailGrid(oMpdItemss, oMpdItemss.SongMpdItems);
                }
            }
            else if (m_DirType == MyDirType.Database)
            {
                // Database mode takes only ls replies. Without a parameter it is the root listing
                // and fills both grids; with a parameter only the songs change, so the directory
                // list and its focus stay put.
                if (sCmd == "ls")
                {
                    if (!oMpdItemss.HasParam)
                    {
                        UpdateLeftMainGrid(oMpdItemss, oMpdItemss.DirMpdItems); 
                        UpdateRightDetailGrid(oMpdItemss, oMpdItemss.SongMpdItems);
                    }
                    else 
                    {
                        UpdateRightDetailGrid(oMpdItemss, oMpdItemss.SongMpdItems);
                    }
                }
            }
            else if (m_DirType == MyDirType.PlaylistEditor)
            {
                // A playlist listing refills the left grid, empties the detail grid when there are
                // no playlists, and then requests the songs of the focused playlist.
                if (sCmd == "lsplaylists") 
                {
                    UpdateLeftMainGrid(oMpdItemss, oMpdItemss.PlaylistMpdItems); 
                    if ( oMpdItemss.PlaylistMpdItems.Count < 1) 
                    {
                        ClearGrid(gridDetail); 	
                    }
                    FireMainGrid_FocusRowChanged();
                }
                else if (oMpdItemss.BelongToPlaylistDetail)
                {
                    UpdateRightDetailGrid(oMpdItemss, oMpdItemss.SongMpdItems);
                }
            }
        }

        /// <summary>
        /// Stores the new list as m_LeftDirList so that name checks and local edits act on what is
        /// shown. Only PlaylistEditor restores the previously focused row after rebinding.
        /// </summary>
        private void UpdateLeftMainGrid(TMpdItemBindingLists oMpdItemss, TMpdItemBindingList oBindedList)
        {
            if (m_CoreData == null) return; 
            m_CoreData.BeginUpdate(); 
            m_LeftDirList = oBindedList; 
            if (m_DirType == MyDirType.PlaylistEditor)
                SetGridDataSource(gridMain, oBindedList, true); 
            else 
                SetGridDataSource(gridMain, oBindedList, false); 
            m_CoreData.EndUpdate(); 
        }
        /// <summary>
        /// Every mode stores the list as m_RightItemList and rebinds it with focus restored; the
        /// UnKnown mode does nothing.
        /// </summary>
        private void UpdateRightDetailGrid(TMpdItemBindingLists oMpdItemss, TMpdItemBindingList oBindedList)
        {
            if (m_CoreData == null) return; 
            switch (m_DirType)
            {
                case MyDirType.PlayQueue :
                    m_CoreData.BeginUpdate(); 
                    m_RightItemList = oBindedList; 
                    SetGridDataSource(gridDetail, m_RightItemList, true); 
                    m_CoreData.EndUpdate(); 
                    break;

                case MyDirType.Database :
                    m_CoreData.BeginUpdate(); 
                    m_RightItemList = oBindedList; 
                    SetGridDataSource(gridDetail, m_RightItemList, true); 
                    m_CoreData.EndUpdate(); 
                    break;

                case MyDirType.PlaylistEditor :
                    m_CoreData.BeginUpdate(); 
                    m_RightItemList = oBindedList; 
                    SetGridDataSource(gridDetail, m_RightItemList, true); 
                    m_CoreData.EndUpdate(); 
                    break;

                case MyDirType.FileManager :
                    m_CoreData.BeginUpdate(); 
                    m_RightItemList = oBindedList; 
                    SetGridDataSource(gridDetail, m_RightItemList, true); 
                    m_CoreData.EndUpdate(); 
                    break;

                case MyDirType.RecorderFileManager :
                    m_CoreData.BeginUpdate(); 
                    m_RightItemList = oBindedList; 
                    SetGridDataSource(gridDetail, m_RightItemList, true); 
                    m_CoreData.EndUpdate(); 
                    break;
            }
        }


        //-------------------------------------------------------------------------------
        private void SetGridDataSource(ControlGridControlDrop oControlGrid, TMpdItemBindingList oDataSource, Boolean bRestoreOldFocusRow)
        {
            // Remembers the focused row handle before rebinding. For the detail grid in PlayQueue
            // mode the focus target becomes the player's Song_Pos, and the list marks that row as
            // playing; Database and PlaylistEditor mark the playing row by title instead.
            try
            {
                
                DevExpress.XtraGrid.Views.Grid.GridView gv	= GetMainView(oControlGrid);
                int currFocus = gv.FocusedRowHandle;
                if (oControlGrid == gridDetail)
                {
                    if        (m_DirType == MyDirType.PlayQueue)
                    {
                        currFocus = m_DataAudioPlayer.Song_Pos; 
                        oDataSource.SetPlayingPos(currFocus);
                    }
                    else if   (m_DirType == MyDirType.PlaylistEditor)
                    {
                        oDataSource.SetPlayingByTitle(m_DataAudioPlayer.GetSongTitle());
                    }
                    else if   (m_DirType == MyDirType.Database)
                    {
                        oDataSource.SetPlayingByTitle(m_DataAudioPlayer.GetSongTitle());
                    }
                    // The DataSource is set and then refreshed so the grid redraws even when the
                    // same list object is bound again.
                    oControlGrid.DataSource = oDataSource;
                    oControlGrid.RefreshDataSource();
                    if (gridColumnFileSizeMB!=null)
                    {
                        // The size column is refitted to its new values after each detail rebind.
                        gridColumnFileSizeMB.BestFit(); 
                    }
                }
                else 
                {
                    oControlGrid.DataSource = oDataSource;
                    oControlGrid.RefreshDataSource();
                }

                // Focus is restored only when the remembered row exists in the new data. With
                // Song_Pos 3 and 10 rows, row 3 is focused; with -1, or 3 and only 2 rows, the
                // grid keeps whatever focus the rebind left.
                if ((bRestoreOldFocusRow==true)
                    && (gv.RowCount>=0)
                    && (currFocus >= 0)
                    && (currFocus < gv.RowCount)
                    )
                {
                    // Clearing the selection first stops a stale multi-selection from surviving
                    // next to the restored focus.
                    gv.ClearSelection(); 
                    gv.FocusedRowHandle = currFocus; 
                }
            }
            catch (Exception)
            {
            }
        }

        //--------------------------------------------------------------------
        public void UpdateCurrentSong(int nPos)
        {
            // Acts only in PlayQueue mode. It marks the given queue position as playing unless the
            // list already has that position, then redraws.
            if (m_DirType != MyDirType.PlayQueue) return;
            
            DevExpress.XtraGrid.Views.Grid.GridView gv	= GetMainView(gridDetail);
            TMpdItemBindingList oDataSource = (TMpdItemBindingList)gridDetail.DataSource;
            if (oDataSource ==null) return; 
            if (nPos!=oDataSource.Song_Pos)
            {
                oDataSource.SetPlayingPos(nPos);
            }
            gridDetail.RefreshDataSource();
        }

        //--------------------------------------------------------------------
        public void UpdateCurrentSong()
        {
            // Reads the playing song from the player: PlayQueue marks it by position, while
            // Database and PlaylistEditor mark it by title. Other modes only fetch the view and
            // list.
            if (m_DataAudioPlayer == null) return;
            
            DevExpress.XtraGrid.Views.Grid.GridView gv	= GetMainView(gridDetail);
            TMpdItemBindingList oDataSource = (TMpdItemBindingList)gridDetail.DataSource;
            if (oDataSource ==null) return; 

            if        (m_DirType == MyDirType.PlayQueue)
            {
                int nSongPos =        m_DataAudioPlayer.Song_Pos;
                if (nSongPos != oDataSource.Song_Pos)
                {
                    oDataSource.SetPlayingPos(nSongPos);
                }
                gridDetail.RefreshDataSource();
            }
            else if   (m_DirType == MyDirType.Database 
                    || m_DirType == MyDirType.PlaylistEditor) 
            {
                oDataSource.SetPlayingByTitle(m_DataAudioPlayer.GetSongTitle());	
                gridDetail.RefreshDataSource();
            }
        }
        
        //--------------------------------------------------------------------
        public void UpdateCurrentSong(String sSongTitle)
        {
            // Marks rows by the given title in any mode that has a player and a bound detail list.
            if (m_DataAudioPlayer == null) return;
            
            DevExpress.XtraGrid.Views.Grid.GridView gv	= GetMainView(gridDetail);
            TMpdItemBindingList oDataSource = (TMpdItemBindingList)gridDetail.DataSource;
            if (oDataSource ==null) return; 

            oDataSource.SetPlayingByTitle(sSongTitle);	
            gridDetail.RefreshDataSource();
        }
        
        
        //-------------------------------------------------------------------------------
        private void oGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles only the Delete key. PlayQueue removes only from the detail grid,
            // PlaylistEditor removes a song only from the detail grid, Database ignores it, and
            // the file managers delete the focused detail file from either grid.
            if (m_CoreData == null) return; 
            
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    switch (m_DirType)
                    {
                        case MyDirType.PlayQueue :
                            if (sender == gridDetail.MainView) 
                            {
                                playqueue_iRemove(); 
                            }
                            break;
                
                        case MyDirType.Database :
                            break;
                            
                        case MyDirType.PlaylistEditor :
                            if        (sender == gridMain.MainView) 
                            {
                            }
                            else if   (sender == gridDetail.MainView) 
                            {
                                playlist_iRemove(); 
                            }
                            break;
                            
                        case MyDirType.FileManager :
                            file_DelFile(); 
                            break;

                        case MyDirType.RecorderFileManager :
                            file_DelFile(); 
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        //-------------------------------------------------------------------------------
        public TMpdItem GetMainGridFocusedRow_MpdItem()
        {
            return GetGridFocusedRow_MpdItem(gridMain); 
        }

        //-------------------------------------------------------------------------------
        public TMpdItem GetDetailGridFocusedRow_MpdItem()
        {
            return GetGridFocusedRow_MpdItem(gridDetail); 
        }
        //-------------------------------------------------------------------------------
        private TMpdItem GetGridFocusedRow_MpdItem(ControlGridControlDrop oGrid)
        {
            // The row handle is used directly as a list index; sorting and grouping are turned off
            // in both views, so handles match positions in the list.
            DevExpress.XtraGrid.Views.Grid.GridView gv = GetMainView(oGrid);
            TMpdItemBindingList oSource = (TMpdItemBindingList)oGrid.DataSource ;
            int nCurrentRow = gv.FocusedRowHandle; 
            TMpdItem	oRow=null; 
            // A negative handle, such as when no row is focused, or a handle beyond the list
            // returns null; callers treat null as "nothing to act on".
            if (nCurrentRow>=0 
                && nCurrentRow<oSource.Count
                && oSource.Count > 0)
                {
                oRow = oSource[nCurrentRow];
            }
            return oRow;
        }

        //-------------------------------------------------------------------------------
		private DevExpress.XtraGrid.Views.Grid.GridView GetGridView(ControlGridControlDrop oGrid)
		{
		    // Maps a grid to its view; any grid other than gridMain gets the detail view.
		    if        (oGrid == gridMain) 
			    return gridViewMain;
		    else 
			    return gridviewDetail;
		}

        //-------------------------------------------------------------------------------
        private void RemoveGridRowByMpdItem(ControlGridControlDrop oGrid, TMpdItem oRemovedItem)
        {
            // Removes the item from whatever list is bound, so m_LeftDirList or m_RightItemList
            // changes with it when it is the same object.
            DevExpress.XtraGrid.Views.Grid.GridView gv = GetMainView(oGrid);
            TMpdItemBindingList oSource = (TMpdItemBindingList)oGrid.DataSource ;

            if (oSource != null)
            {
                oSource.Remove(oRemovedItem);
                oGrid.RefreshDataSource();
            }
        }
        
        //-------------------------------------------------------------------------------
        private void ClearGrid(ControlGridControlDrop oGrid)
        {
            // Empties the bound list in place; other holders of that list object, such as
            // m_RightItemList, see it as empty too.
            DevExpress.XtraGrid.Views.Grid.GridView gv = GetMainView(oGrid);
            TMpdItemBindingList oSource = (TMpdItemBindingList)oGrid.DataSource ;
            
            if (oSource != null)
            {
                oSource.Clear();
                oGrid.RefreshDataSource();
            }
        }

        //-------------------------------------------------------------------------------
        private void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {		
            // Ignored while core data is updating, so a rebind that is still running cannot start
            // a command.
            if (m_CoreData == null) return; 
            if (m_CoreData.IsUpdating) return; 

            // The sender is a grid control; directories_iUpdate passes gridMain here directly.
            ControlGridControlDrop oGrid = (ControlGridControlDrop)sender ;
            
            TMpdItem oRow = GetGridFocusedRow_MpdItem(oGrid); 
            if (oRow!=null)
            {
                String	sSong = ""; 
                if        (sender==gridDetail)
                {
                    switch (m_DirType)
                        {
                        // Queue rows carry their position, so a double-click plays that position.
                        case MyDirType.PlayQueue :
                            sSong = oRow.PosInPlayQueue.ToString(); 
                            m_DataAudioPlayer.do_cmd_play(sSong); 
                            break;
                        
                        // In Database and PlaylistEditor modes a song whose title is already
                        // queued is played from its queue position; otherwise it is appended to
                        // the queue and played.
                        case MyDirType.Database :
                        case MyDirType.PlaylistEditor :
                            TMpdItem oOldRow = m_DataAudioPlayer.FindItemInPlayQueue(oRow.Title); 
                            if (oOldRow!=null)		// 已在播放队列存在相同name的，则播放该队列
                            {
                                sSong = oOldRow.PosInPlayQueue.ToString(); 
                                m_DataAudioPlayer.do_cmd_play(sSong); 
                                UpdateCurrentSong(oOldRow.Title); 
                            }
                            else			// 已在播放队列中不存在相同name的，则播放该队列的最新一首歌
                            {
                                // The add command uses ValidTitle, while the local queue row and
                                // the later lookup use Title.
                                sSong = oRow.ValidTitle; 
                                m_DataAudioPlayer.do_cmd_add(sSong);
                                if (m_DataAudioPlayer.PlayQueueBindedList != null)
                                {
                                    TMpdItemBindingList oBindedList = m_DataAudioPlayer.PlayQueueBindedList;
                                    TMpdItem oNewRow = oBindedList.AddObject(MyMpdEntityType.MPD_ENTITY_TYPE_SONG, 
                                                        oRow.Title, 
                                                        0);  // new song don't have file size
                                    // Plays the count after appending locally. With 4 queued rows
                                    // the new row makes Count 5, so play("5") is sent.
                                    sSong = oBindedList.Count.ToString(); 	// 播放最后一首歌
                                    m_DataAudioPlayer.do_cmd_play(sSong);
                                    
                                    // Links the source row to its new queue row through Tag.
                                    oRow.Tag = oNewRow;
                                    RefreshDetailGridDNS(); 
                                }
                            }
                            break;
                        
                        case MyDirType.FileManager :
                        case MyDirType.RecorderFileManager :
                            break;
                    }
                }
                else if   (sender==gridMain)
                {
                    switch (m_DirType)
                    {
                        case MyDirType.PlayQueue :
                            break;
                        
                        // Lists the double-clicked directory; the root row sends "".
                        case MyDirType.Database :
                            if (oRow.Title!=C_AllDirs) sSong = oRow.Title; 
                            m_DataAudioPlayer.do_cmd_ls(sSong);
                            break;
                            
                        // A double-clicked playlist replaces the queue.
                        case MyDirType.PlaylistEditor :
                            playlists_iReplace(); 
                            break;
                        
                        case MyDirType.FileManager :
                            DoListFiles(oRow.Title); 
                            break;

                        case MyDirType.RecorderFileManager :
                            DoListFiles(oRow.Title); 
                            break;
                    }
                }
            }
        }
        protected bool HasCoreData
        {
            get { return (m_CoreData == null) ? false : true; }
        }
        protected bool HasDataAudioPlayer
        {
            get { return (m_DataAudioPlayer == null) ? false : true; }
        }

        //-------------------------------------------------------------------------------
        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {	
            // Right-button release only. It asks the application for a popup menu, passing the
            // mode byte and 0 for the main grid or 1 for the detail grid; nothing is shown if no
            // subscriber returns a menu.
            if (!HasCoreData) return; 
            if (e.Button!=MouseButtons.Right) return; 
            {
                int nDirType = (byte)m_DirType; 
                int nMainOrDetail = ((sender==gridMain) ? 0 : 1); 
                RENRITIA.JALLAZO.Extends.TGetPopupMenuArgs eArgs = new RENRITIA.JALLAZO.Extends.TGetPopupMenuArgs(sender, nDirType, nMainOrDetail);
                m_CoreData.App.EventManager.RaiseGetPopupMenuEvent(sender, eArgs); 
                DevExpress.XtraBars.PopupMenu oPopupMenu = eArgs.ReturnPopupMenu; 
                if (oPopupMenu!=null)
                {
                    // The mouse point is converted to screen coordinates of the clicked grid,
                    // because ShowPopup takes a screen position.
                    Point oPoint = e.Location; 
                    TMpdItem oFocusedRow = null; 
                    if        (sender==gridMain) 
                    {
                        oPoint = gridMain.PointToScreen(e.Location); 
                        oFocusedRow = GetMainGridFocusedRow_MpdItem(); 
                    }
                    else 
                    {
                        oPoint = gridDetail.PointToScreen(e.Location);
                        oFocusedRow = GetDetailGridFocusedRow_MpdItem(); 
                    }

                    // The root flag comes from the focused row, not from the row under the
                    // pointer.
                    Boolean bMainGridMenu = (sender==gridMain); 
                    Boolean bRootDir = false; 
                    if (oFocusedRow!=null)
                        bRootDir = (oFocusedRow.Title == C_AllDirs);

                    DoBeforePopupMenu(oPopupMenu, m_DirType, bMainGridMenu, bRootDir); 
                    oPopupMenu.ShowPopup(oPoint);
                }
            }
        }


        //-------------------------------------------------------------------------------
        private void DoBeforePopupMenu(DevExpress.XtraBars.PopupMenu oPopupMenu, 
                                        TControlMusicDirAndFiles.MyDirType eDirType, 
                                        Boolean bMainOrDetail, 
                                        Boolean bRootDir)
        {
            // Passes a row count to the caller: the left list count for the main grid, the right
            // list count for the detail grid. With 5 directories and 12 files a main menu gets 5
            // and a detail menu 12; with no right list a detail menu gets the left count.
            if (m_DirAndFileCaller != null)
            {
                int nMaxRows = 0; 
                if (m_LeftDirList!=null) nMaxRows = m_LeftDirList.Count; 
                if (!bMainOrDetail)
                {
                    if (m_RightItemList!=null) nMaxRows = m_RightItemList.Count; 
                }
                m_DirAndFileCaller.DoBeforePopupMenu(oPopupMenu, eDirType, bMainOrDetail, nMaxRows, bRootDir); 
            }
        }

        //-------------------------------------------------------------------------------
        private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Only focus changes in the main view act. Database lists the directory,
            // PlaylistEditor requests the playlist's songs, and the file managers list the
            // directory's files through a modal dialog.
            if (m_CoreData == null) return; 
            if (m_CoreData.IsUpdating) return; 

            DevExpress.XtraGrid.Views.Grid.GridView oGridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender ;

            // The list comes from the view's DataSource, with the same index mapping and bounds
            // check as GetGridFocusedRow_MpdItem.
            TMpdItemBindingList oList = (TMpdItemBindingList)oGridView.DataSource ;
            int nCurrentRow = oGridView.FocusedRowHandle ; 
            
            TMpdItem oRow = null; 
            if (nCurrentRow >= 0
                && nCurrentRow < oList.Count
                 && oList.Count > 0
                 )
            {
                oRow = oList[nCurrentRow];
            }
            
            if (oRow!=null)
            {
                String sCmdParam = ""; 
                
                if (sender==gridMain.MainView)
                {
                    switch (m_DirType)
                    {
                        case MyDirType.PlayQueue :
                            break;
                            
                        case MyDirType.Database :
                            if (oRow.Title!=C_AllDirs) sCmdParam = oRow.Title; 
                            m_DataAudioPlayer.do_cmd_ls(sCmdParam);
                            break;
                            
                        case MyDirType.PlaylistEditor :
                            sCmdParam = oRow.Title; 
                            m_DataAudioPlayer.do_cmd_playlist(sCmdParam);
                            break;
                        
                        case MyDirType.FileManager :
                            DoListFiles(oRow.Title); 
                            break;

                        case MyDirType.RecorderFileManager :
                            DoListFiles(oRow.Title); 
                            break;
                    }
                }
            }
        }

        //--------------------------------------------------------------------
        private void FireMainGrid_FocusRowChanged()
        {
            // Runs the focus-change logic for the row that is focused right now, so
            // ReceivdMpdItemList can request the focused playlist's songs just after rebinding the
            // playlist list.
            if (m_CoreData == null) return; 
            if (m_CoreData.IsUpdating) return; 
            
            TMpdItem oRow = GetMainGridFocusedRow_MpdItem();
            
            if (oRow!=null)
            {
                String sCmdParam = ""; 
                switch (m_DirType)
                {
                    case MyDirType.PlayQueue :
                        break;
                        
                    case MyDirType.Database :
                        if (oRow.Title!=C_AllDirs) sCmdParam = oRow.Title; 
                        m_DataAudioPlayer.do_cmd_ls(sCmdParam);
                        break;
                        
                    case MyDirType.PlaylistEditor :
                        sCmdParam = oRow.Title; 
                        m_DataAudioPlayer.do_cmd_playlist(sCmdParam);
                        break;
                    
                    case MyDirType.FileManager :
                        DoListFiles(oRow.Title); 
                        break;

                    case MyDirType.RecorderFileManager :
                        DoListFiles(oRow.Title); 
                        break;
                }
            }
        }


        //--------------------------------------------------------------------
        public void ActiveMe(Object modifier)
        {
            // Public entry point that loads each mode's starting content. Player modes send
            // asynchronous commands whose replies arrive through ReceivdMpdItemList; the file
            // modes list the device synchronously through DoListDirs.
            switch (m_DirType)
            {
                case MyDirType.PlayQueue :
                    m_DataAudioPlayer.do_cmd_playlist(""); 
                    break;
                        
                case MyDirType.Database :
                    m_DataAudioPlayer.do_cmd_ls("");
                    break;
                        
                case MyDirType.PlaylistEditor :
                    m_DataAudioPlayer.do_cmd_lsplaylists();
                    break;
                
                case MyDirType.FileManager :
                    DoListDirs(""); 
                    break;

                case MyDirType.RecorderFileManager :
                    DoListDirs(C_RecorderDirs); 
                    break;
            }
            
        }



        //-------------------------------------------------------------------------------
        public TClientDevice CurrentClient
        { 
            get 
            {
                // Null when there is no core data or no current client; otherwise the ClientExtend
                // of the current client.
                if (m_CoreData!=null)
                {
                    if (m_CoreData.CurrentClient!=null)
                    {
                        return m_CoreData.CurrentClient.ClientExtend; 
                    }
                }
                return null;
            } 
        }

        
        //-------------------------------------------------------------------------------
        private void DoListDirs(String sParentDir)
        {
            // Lists a device directory and, on success, rebinds both grids: subdirectories on the
            // left and files on the right.
            if            (m_DirType == MyDirType.FileManager 
                        || m_DirType == MyDirType.RecorderFileManager
                                ) 
            {
                TClientDevice oClient = CurrentClient; 
                if ((oClient==null) || (oClient.Closed)) return; 

                TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
                String sDir = sParentDir; 
                oForm.Args = new object[] { sDir }; 
                oForm.ProcessID = MyProcessID.ListDirs; 
                oForm.Text = "List Dirs";  
                oForm.ShowDialog(this); 
                MyReplyStatus Status = oForm.Status;
                String ErrorMsg = oForm.ErrorMsg;
                TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
                oForm.Dispose();
                if (Status == MyReplyStatus.Success)
                {
                    // On success the reply is used directly to fill both grids.
                    UpdateLeftMainGrid(null, oMpdItemss.DirMpdItems); 
                    UpdateRightDetailGrid(null, oMpdItemss.SongMpdItems);
                }
                else
                {
                    if (!String.IsNullOrEmpty(ErrorMsg))
                        CMsgBox.MsgBoxErr(ErrorMsg); 
                }
            }
        }

        //-------------------------------------------------------------------------------
        private void DoListFiles(String sDir)
        {
            // Lists one device directory and rebinds only the detail grid, so the directory list
            // and its focus are kept.
            if        (m_DirType == MyDirType.FileManager 
                        || m_DirType == MyDirType.RecorderFileManager
                                ) 
            {
                TClientDevice oClient = CurrentClient; 
                if ((oClient==null) || (oClient.Closed)) return; 
                
                if (sDir == C_AllDirs) 
                {
                    sDir = "";			// Grid显示		"../"				，但发送指令为""
                }
                
                TFormSetProgress oForm = new TFormSetProgress(m_CoreData.App, oClient); 
                oForm.Args = new object[] { sDir }; 
                oForm.ProcessID = MyProcessID.ListFiles; 
                oForm.Text = "List Files"; 
                oForm.ShowDialog(this); 
                MyReplyStatus Status = oForm.Status;
                String ErrorMsg = oForm.ErrorMsg;
                TMpdItemBindingLists oMpdItemss = oForm.ReturnMpdItemss; 
                oForm.Dispose();
                if (Status == MyReplyStatus.Success)
                {
                    UpdateRightDetailGrid(null, oMpdItemss.SongMpdItems);
                }
                else
                {
                    if (!String.IsNullOrEmpty(ErrorMsg))
                        CMsgBox.MsgBoxErr(ErrorMsg); 
                }
            }
        }

        //-------------------------------------------------------------------------------
		private String TargetDeviceID
		{
		    get {return ""; }
		}
		
		
        //-------------------------------------------------------------------------------
		private TMpdFileList GetPushFileList()
		{
		    // Multi-select file dialog whose first filter is MP3 and second is WAV. Cancelling
		    // returns an empty list, never null.
		    OpenFileDialog openFileDialog1 = new OpenFileDialog();
	    
		    String sFilter = "MP3 files (*.mp3)|*.mp3" + "|Wav files (*.wav)|*.wav";
		    openFileDialog1.Filter				= sFilter;
		    openFileDialog1.FilterIndex			= 1 ;
		    openFileDialog1.Multiselect			= true ;
		    TMpdFileList oList = new TMpdFileList(); 
		    if(openFileDialog1.ShowDialog() == DialogResult.OK)
		    {
			    oList.AddFileNames(openFileDialog1.FileNames); 
            }
		    
		    openFileDialog1.Dispose(); 
            // Pumps pending messages after the dialog closes, before the caller opens its progress
            // window.
            Application.DoEvents(); 
		    return oList; 
        }

        //-------------------------------------------------------------------------------
		private TMpdFileList GetPullFileList()
		{
            // Collects the titles of the selected detail rows into a transfer list. DirName is set
            // only when a left row is focused, and the root row becomes "".
            TMpdFileList oList = new TMpdFileList(); 
			DevExpress.XtraGrid.Views.Grid.GridView gv = GetGridView(gridDetail);
			TMpdItemBindingList oGridDataSource = (TMpdItemBindingList)gridDetail.DataSource ;

            TMpdItem oFocusRow = GetMainGridFocusedRow_MpdItem(); 
            if (oFocusRow!=null)
            {
                if (oFocusRow.Title==C_AllDirs)
                    oList.DirName = ""; 
                else 
                    oList.DirName = oFocusRow.Title; 
            }
            // Walks view row handles 0 to RowCount-1 and indexes the list with the same number;
            // this relies on sorting being off.
            for(int nRow=0; nRow<gv.RowCount; nRow++)
            {
                if(gv.IsRowSelected(nRow))
                {
                    TMpdItem oRow = oGridDataSource[nRow];				
    
                    // Add file to List
                    oList.AddFileName(oRow.Title);
                }
            }
            return oList; 
        }


        //-------------------------------------------------------------------------------
		private SortedList<String, String> GetSelectedFileList()
		{
		    // Keys by title so a title selected twice is added once; values are returned in key
		    // order.
		    SortedList<String, String> oList = new SortedList<String, String>(); 

		    // Collect the selected items in the Detail Grid
		    DevExpress.XtraGrid.Views.Grid.GridView gv = GetGridView(gridDetail);
		    TMpdItemBindingList oGridDataSource = (TMpdItemBindingList)gridDetail.DataSource;

		    for(int nRow = 0; nRow < gv.RowCount; nRow++)
		    {
			    if(gv.IsRowSelected(nRow))
			    {
				    TMpdItem oRow = oGridDataSource[nRow];				
        			
                    if (!oList.ContainsKey(oRow.Title))
                    {
                        oList.Add(oRow.Title, oRow.Title); 
                    }
			    }
		    }
            return oList; 
		}

        //-------------------------------------------------------------------------------
		private String GetSaveAsPath()
		{
		    // Returns "" when the folder dialog is cancelled, which file_PullFile treats as a
		    // request to stop.
		    String sPath = ""; 
		    FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
	    
		    folderBrowserDialog1.SelectedPath	= m_SaveAsPath;
		    folderBrowserDialog1.ShowNewFolderButton			= true ;
		    TMpdFileList oList = new TMpdFileList(); 
		    if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
		    {
			    sPath = folderBrowserDialog1.SelectedPath; 
            }
		    
		    folderBrowserDialog1.Dispose(); 
            Application.DoEvents(); 
		    return sPath; 
        }



        //--------------------------------------------------------------------
        private void OnPushedFileEvent(object sender, TMpdFile oPushFile) 
        {
            // FileManager only, and it may run on a worker thread. A failed file is added to the
            // push failure list. A row is added for the file, with size 0 if it failed, unless a
            // row with that title already exists.
            if (m_DirType != MyDirType.FileManager) return; 
            
            if (m_PushFailedFiles==null)
            {
                m_PushFailedFiles = new TMpdFileList(); 
            }
            if (m_RightItemList != null)
            {
                if (oPushFile.IsHandledOK == false)
                {
                    m_PushFailedFiles.Add(oPushFile); 
                }
                TMpdItem oFound = m_RightItemList.FindByTitle(oPushFile.FileTitle); 
                if (oFound!=null) return; 

                float nSize = (oPushFile.IsHandledOK ? (float)oPushFile.FileSize : 0f); 
                m_RightItemList.AddObject(MyMpdEntityType.MPD_ENTITY_TYPE_SONG, oPushFile.FileTitle, nSize);
                
                // Off the UI thread the grid refresh is posted rather than called, because the
                // list is bound to a control that lives on the UI thread.
                if (this.InvokeRequired) 
                {
                    MethodInvoker mi = new MethodInvoker(this.RefreshDetailGridDNS); 
                    this.BeginInvoke(mi);   // async, otherwise caller will be blocked
                    mi = null; 
                }
                else 
                {
                    RefreshDetailGridDNS(); 
                }
            }
        }

        //--------------------------------------------------------------------
        private void OnPulledFileEvent(object sender, TMpdFile oPullFile) 
        {
            // Only records failed pulls, for SendPullFiles's retry dialog; pulled files do not
            // change the grid.
            if        (m_DirType == MyDirType.FileManager 
                || m_DirType == MyDirType.RecorderFileManager
            )
            {
                if (m_PullFailedFiles==null)
                {
                    m_PullFailedFiles = new TMpdFileList(); 
                }
                if (oPullFile.IsHandledOK == false)
                {
                    m_PullFailedFiles.Add(oPullFile); 
                }
            }
        }

        //-------------------------------------------------------------------------------
        private void OnCopyedFileEvent(object sender, TMpdFile oCopyFile) 
        {
            // Records failed copies. A successful file is removed from the grid only when the
            // operation is a cut, that is when CopyOrCut is anything other than 1.
            if        (m_DirType == MyDirType.FileManager 
                        || m_DirType == MyDirType.RecorderFileManager
            )
            {
                if (m_CopyFailedFiles==null)
                {
                    m_CopyFailedFiles = new TMpdFileList(); 
                }
                if (oCopyFile.IsHandledOK == false)
                {
                    m_CopyFailedFiles.Add(oCopyFile); 
                }
                else 
                {
                    if        (m_RightItemList != null
                                && m_CopyFailedFiles.CopyOrCut != 1	//1==copy
                    )
                    {
                        TMpdItem oFound = m_RightItemList.FindByTitle(oCopyFile.FileTitle); 
                        // A file that is no longer listed is skipped without a refresh.
                        if (oFound == null) return; 
                        
                        m_RightItemList.Remove(oFound); 
                        if (this.InvokeRequired) 
                        {
                            MethodInvoker mi = new MethodInvoker(this.RefreshDetailGridDNS); 
                            this.BeginInvoke(mi);   // async, otherwise caller will be blocked
                            mi = null; 
                        }
                        else 
                        {
                            RefreshDetailGridDNS(); 
                        }
                    }
                }
            }
        }

        //-------------------------------------------------------------------------------
        protected void SetGridStyle(DevExpress.XtraGrid.Views.Grid.GridView gv, Boolean bMultiSelect)
        {
            // Sets row-based multi-select and a read-only grid with sorting, grouping and
            // filtering disabled. Disabling sorting keeps view row handles equal to list indices,
            // which the row lookups rely on.
            gv.OptionsSelection.MultiSelect = bMultiSelect;
            gv.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            gv.OptionsSelection.InvertSelection = false;
            gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            gv.OptionsBehavior.Editable = false;
            gv.OptionsView.ShowGroupPanel = false;
            gv.OptionsCustomization.AllowFilter = false;
            gv.OptionsCustomization.AllowGroup = false;
            gv.OptionsCustomization.AllowColumnMoving = false;
            gv.OptionsCustomization.AllowSort = false;
            gv.OptionsMenu.EnableColumnMenu = false;
            gv.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        }

        //-------------------------------------------------------------------------------
        protected DevExpress.XtraGrid.Views.Grid.GridView GetMainView(ControlGridControlDrop oControlGrid)
        {
            // Any control other than the two grids gets the detail view.
            if        (oControlGrid == gridMain) 
                return gridViewMain;
            else if   (oControlGrid == gridDetail) 
                return gridviewDetail;
            else 
                return gridviewDetail;
        }

        //-------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only; the application event subscriptions are removed
            // by SafeRemoveHandlers, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout: a split container with gridMain on the left and gridDetail on the
        /// right. The main view shows Title under a caption that Init sets, and the detail view
        /// shows an icon column and a Title column; editing, sorting, filtering and grouping are
        /// off in both.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gridMain = new ControlGridControlDrop();
            this.gridViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDirs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridDetail = new ControlGridControlDrop();
            this.gridviewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnItemIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.gridMain);
            this.splitContainer2.Panel2.Controls.Add(this.gridDetail);
            this.splitContainer2.Size = new System.Drawing.Size(470, 254);
            this.splitContainer2.SplitterDistance = 106;
            this.splitContainer2.SplitterWidth = 6;
            this.splitContainer2.TabIndex = 2;
            // 
            // gridMain
            // 
            this.gridMain.AllowDrop = true;
            this.gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMain.Editable = false;
            this.gridMain.Location = new System.Drawing.Point(0, 0);
            this.gridMain.MainView = this.gridViewMain;
            this.gridMain.Name = "gridMain";
            this.gridMain.Size = new System.Drawing.Size(106, 254);
            this.gridMain.TabIndex = 10;
            this.gridMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMain});
            // 
            // gridViewMain
            // 
            this.gridViewMain.ActiveFilterEnabled = false;
            this.gridViewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDirs});
            this.gridViewMain.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewMain.GridControl = this.gridMain;
            this.gridViewMain.Name = "gridViewMain";
            this.gridViewMain.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewMain.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewMain.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridViewMain.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewMain.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewMain.OptionsCustomization.AllowFilter = false;
            this.gridViewMain.OptionsCustomization.AllowGroup = false;
            this.gridViewMain.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewMain.OptionsCustomization.AllowSort = false;
            this.gridViewMain.OptionsMenu.EnableColumnMenu = false;
            this.gridViewMain.OptionsMenu.EnableFooterMenu = false;
            this.gridViewMain.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewMain.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewMain.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewMain.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewMain.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewMain.OptionsMenu.ShowSplitItem = false;
            this.gridViewMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewMain.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewMain.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewMain.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewMain.OptionsView.ShowGroupPanel = false;
            this.gridViewMain.OptionsView.ShowIndicator = false;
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
            // gridDetail
            // 
            this.gridDetail.AllowDrop = true;
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.Editable = false;
            this.gridDetail.Location = new System.Drawing.Point(0, 0);
            this.gridDetail.MainView = this.gridviewDetail;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.Size = new System.Drawing.Size(358, 254);
            this.gridDetail.TabIndex = 9;
            this.gridDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewDetail});
            // 
            // gridviewDetail
            // 
            this.gridviewDetail.ActiveFilterEnabled = false;
            this.gridviewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnItemIcon,
            this.gridColumnTitle});
            this.gridviewDetail.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridviewDetail.GridControl = this.gridDetail;
            this.gridviewDetail.Name = "gridviewDetail";
            this.gridviewDetail.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridviewDetail.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridviewDetail.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridviewDetail.OptionsCustomization.AllowColumnMoving = false;
            this.gridviewDetail.OptionsCustomization.AllowColumnResizing = false;
            this.gridviewDetail.OptionsCustomization.AllowFilter = false;
            this.gridviewDetail.OptionsCustomization.AllowGroup = false;
            this.gridviewDetail.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridviewDetail.OptionsCustomization.AllowSort = false;
            this.gridviewDetail.OptionsMenu.EnableColumnMenu = false;
            this.gridviewDetail.OptionsMenu.EnableFooterMenu = false;
            this.gridviewDetail.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridviewDetail.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewDetail.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridviewDetail.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridviewDetail.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridviewDetail.OptionsMenu.ShowSplitItem = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridviewDetail.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridviewDetail.OptionsView.ShowGroupPanel = false;
            this.gridviewDetail.OptionsView.ShowIndicator = false;
            // 
            // gridColumnItemIcon
            // 
            this.gridColumnItemIcon.Caption = "...";
            this.gridColumnItemIcon.FieldName = "ItemIcon";
            this.gridColumnItemIcon.Name = "gridColumnItemIcon";
            this.gridColumnItemIcon.OptionsColumn.AllowMove = false;
            this.gridColumnItemIcon.OptionsColumn.AllowShowHide = false;
            this.gridColumnItemIcon.OptionsColumn.AllowSize = false;
            this.gridColumnItemIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnItemIcon.OptionsColumn.FixedWidth = true;
            this.gridColumnItemIcon.Visible = true;
            this.gridColumnItemIcon.VisibleIndex = 0;
            this.gridColumnItemIcon.Width = 32;
            // 
            // gridColumnTitle
            // 
            this.gridColumnTitle.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnTitle.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnTitle.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnTitle.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnTitle.Caption = "Title";
            this.gridColumnTitle.FieldName = "Title";
            this.gridColumnTitle.Name = "gridColumnTitle";
            this.gridColumnTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTitle.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnTitle.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTitle.OptionsColumn.AllowMove = false;
            this.gridColumnTitle.OptionsColumn.AllowShowHide = false;
            this.gridColumnTitle.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTitle.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnTitle.OptionsFilter.AllowFilter = false;
            this.gridColumnTitle.Visible = true;
            this.gridColumnTitle.VisibleIndex = 1;
            this.gridColumnTitle.Width = 342;
            // 
            // TControlMusicDirAndFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Name = "TControlMusicDirAndFiles";
            this.Size = new System.Drawing.Size(470, 254);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
