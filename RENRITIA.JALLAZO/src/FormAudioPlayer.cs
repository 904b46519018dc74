/*
 * Drives the audio player window: it relays the user's button, slider, tab and menu actions to the
 * shared DataAudioPlayer as commands, and redraws the window from that object's state. The
 * constructor runs Init to bind the four list controls, the check buttons and the menu click
 * handlers; Load rebuilds the popup menu layouts and forces the first refresh. Changes from the
 * core data arrive through the app event manager, possibly off the UI thread, and are marshalled
 * back before touching controls. Code-driven updates set FireByCode so the control events they
 * trigger do not send commands back to the player.
 */
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENRITIA.JALLAZO.Extends;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using RENRITIA.DrawLib;

namespace RENRITIA.JALLAZO
{
    public partial class FormAudioPlayer :
     FormBaseCtrlDlg,
      IDirAndFileCaller
    {
        /// <summary>
        /// Taken from Module.CoreData in the constructor; most handlers test it for null and return
        /// early without it.
        /// </summary>
        DataAudioPlayer dataAudioPlayer = null;
        /// <summary>
        /// Cached delegate reused for every BeginInvoke, so each cross-thread notification doesn't
        /// allocate a new one.
        /// </summary>
        RENRITIA.JALLAZO.Extends.DelegateModuleAttrChanged m_ModuleAttrChangedPtr = null;

        /// <summary>
        /// Every bar item that has a click handler from this form, keyed by item Name; the key
        /// check in LoadPopupMenuItems keeps an item shared by several menus from getting a second
        /// handler.
        /// </summary>
        Dictionary<string, DevExpress.XtraBars.BarItem> m_MenuItems = new Dictionary<string, DevExpress.XtraBars.BarItem>();
        /// <summary>
        /// Last play state applied to Play/Stop/Pause; PLS_Unknown makes the next EnableControls
        /// call reapply them whatever the state is.
        /// </summary>
        MyPlayingStatus m_OldPlayState = MyPlayingStatus.PLS_Unknown;

        /// <summary>
        /// The four play-mode buttons that ClickCheckButton treats as one exclusive group.
        /// </summary>
        List<DevExpress.XtraEditors.CheckButton> m_CheckButtons = new List<DevExpress.XtraEditors.CheckButton>();
        /// <summary>
        /// Seconds elapsed since the last ShowError, counted by timerError_Tick.
        /// </summary>
        int m_ErrorTicker = 0;
        /// <summary>
        /// Cleared after the first item-list change, so the playlist editor is activated only once
        /// from OnModuleDataChangedEvent.
        /// </summary>
        bool m_bFirstLoad = true;

        public FormAudioPlayer(CModule module):
            base(module)
        {
            // The cast throws InvalidCastException if the module's core data is of another type.
            dataAudioPlayer = (DataAudioPlayer)Module.CoreData;

            // Must run before the subscriptions and Init, which both use designer-created controls
            // and menus.
            InitializeComponent();
            // Both subscriptions are removed in FormAudioPlayer_FormClosed; removing a new
            // delegate with the same target and method detaches the original one.
            dataAudioPlayer.App.EventManager.GetPopupMenuEvent += new DelegateGetPopupMenu(OnGetPopupMenuEvent);
            dataAudioPlayer.App.EventManager.ModuleDataChangedEvent += new DelegateModuleAttrChanged(OnModuleAttrChanged);
            // Init registers menu click handlers from the designer link lists; Load later rebuilds
            // those lists, and the handlers stay on the items themselves.
            Init();
            UpdateUIForPrivilege();
        }

        private void FormAudioPlayer_Load(object sender, EventArgs e)
        {
            if (dataAudioPlayer != null)
            {
                // UpdateUIFromCoreData refreshes only while TickCount is above zero, so the tick
                // count is raised first to get an initial redraw.
                dataAudioPlayer.IncreaseTickCount();
                UpdateUIFromCoreData();
            }
            // These calls replace the designer link lists with the final order and group
            // separators; an item left out of a rebuilt menu keeps its click handler but is no
            // longer shown there.
            CreateMenuItemLinks_File();
            CreateMenuItemLinks_Playlists();
            CreateMenuItemLinks_Playlist();
            CreateMenuItemLinks_Dirs();
            CreateMenuItemLinks_Files();
            // Collapses the error row until the first error arrives.
            HideError();
            ActiveMusts();
        }

        private void FormAudioPlayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            dataAudioPlayer.App.EventManager.GetPopupMenuEvent -= new DelegateGetPopupMenu(OnGetPopupMenuEvent);
            dataAudioPlayer.App.EventManager.ModuleDataChangedEvent -= new DelegateModuleAttrChanged(OnModuleAttrChanged);
            // Each list control drops its own handlers, then the menu item handlers are detached.
            controlPlayQueue.SafeRemoveHandlers();
            controlDatabase.SafeRemoveHandlers();
            controlPlaylistEditor.SafeRemoveHandlers();
            controlFileManager.SafeRemoveHandlers();
            ClearMenuItems();
        }

        private void ActiveMusts()
        {
            // Only the play queue is activated at start; the playlist editor waits for the first
            // item-list change.
            controlPlayQueue.ActiveMe(this);
        }

        private void FormAudioPlayer_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected void OnModuleAttrChanged(object sender, TModuleAttrChangedArgsJALLAZO eArgs)
        {
            // Changes that this UI caused are dropped so they don't echo back into the controls.
            if (eArgs.SenderType == MySenderTypeJALLAZO.SenderType_ByUI)
                return;
            // Notifications may come from a worker thread; BeginInvoke queues the handler on the
            // UI thread without waiting, so it runs after this method returns.
            if (this.InvokeRequired)
            {
                if (m_ModuleAttrChangedPtr == null)
                    m_ModuleAttrChangedPtr = OnModuleDataChangedEvent;
                this.BeginInvoke(m_ModuleAttrChangedPtr, sender, eArgs);
            }
            else
                OnModuleDataChangedEvent(sender, eArgs);
        }

        private void OnModuleDataChangedEvent(object sender, TModuleAttrChangedArgsJALLAZO eArgs)
        {
            // The SenderType check is repeated here because this method is also reached directly
            // on the UI thread.
            if (dataAudioPlayer == null)
                return;
            EnumAttrType eAT = (EnumAttrType)eArgs.AttrType;
            if (eArgs.SenderType == MySenderTypeJALLAZO.SenderType_ByUI)
                return;

            if (eAT == EnumAttrType.MusicPlr_Error)
            {
                // The error text is cleared after showing, so the same message isn't shown again
                // by a later notification.
                ShowError(dataAudioPlayer.Error);
                dataAudioPlayer.Error = "";
            }
            else if (eAT == EnumAttrType.MusicPlr_MpdItemList)
            {
                if (m_bFirstLoad)
                {
                    // Activates the playlist editor on the first item-list change, when the player
                    // has data for it.
                    this.controlPlaylistEditor.ActiveMe(this);
                    m_bFirstLoad = false;
                }
            }


            switch (eAT)
            {
                case EnumAttrType.MusicPlr_SingleSongMode:
                case EnumAttrType.MusicPlr_Repeat:
                case EnumAttrType.MusicPlr_Sequence:
                case EnumAttrType.MusicPlr_Random:
                    // A change to any one mode resyncs all four buttons from the core data, since
                    // the modes are set together.
                    SyncValueToCheckButtons();
                    break;

            }


        }

        private void LoadMenuItems()
        {
            // Each menu is scanned in turn; an item seen in an earlier menu keeps its single
            // handler.
            LoadPopupMenuItems(this.popupMenuPlaylist);
            LoadPopupMenuItems(this.popupMenuPlayQueue);
            LoadPopupMenuItems(this.popupMenuDirs);
            LoadPopupMenuItems(this.popupMenuFiles);
            LoadPopupMenuItems(this.popupMenuPlaylists);
            LoadPopupMenuItems(this.popupMenuFileMan_Dir);
            LoadPopupMenuItems(this.popupMenuFileMan_File);

        }

        private void SyncValueToCheckButtons()
        {
            // Each button is written only when it differs from the core data, so unchanged buttons
            // are left alone.
            if (this.checkButtonSequence.Checked != dataAudioPlayer.Sequence)
                checkButtonSequence.Checked = dataAudioPlayer.Sequence;
            if (this.checkButtonRepeat.Checked != dataAudioPlayer.Repeat)
                checkButtonRepeat.Checked = dataAudioPlayer.Repeat;
            if (this.checkButtonRandom.Checked != dataAudioPlayer.Random)
                checkButtonRandom.Checked = dataAudioPlayer.Random;
            if (this.checkButtonSingle.Checked != dataAudioPlayer.SingleSongMode)
                checkButtonSingle.Checked = dataAudioPlayer.SingleSongMode;
        }

        private void ClearMenuItems()
        {
            // Detaches exactly the handlers LoadPopupMenuItems attached; each item in the
            // dictionary got one.
            foreach (DevExpress.XtraBars.BarItem oItem in m_MenuItems.Values)
            {
                oItem.ItemClick -= new DevExpress.XtraBars.ItemClickEventHandler(oBarItem_ItemClick);
            }
            m_MenuItems.Clear();
        }

        private void LoadPopupMenuItems(DevExpress.XtraBars.PopupMenu oPopupMenu)
        {
            foreach (DevExpress.XtraBars.LinkPersistInfo oLink in oPopupMenu.LinksPersistInfo)
            {
                DevExpress.XtraBars.BarItem item = oLink.Item;
                // Without this check, an item linked in two menus would raise two clicks per
                // press.
                if (!m_MenuItems.ContainsKey(item.Name))
                {
                    m_MenuItems.Add(item.Name, item);
                    item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(oBarItem_ItemClick);
                }
            }
        }

        private void oBarItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (dataAudioPlayer == null)
                return;

            // Stays 0 if the selected tab matches none of the four pages.
            int nDirType = 0;
            if (xtraTabControl1.SelectedTabPage == tabPagePlayQueue)
            {
                nDirType = (int)controlPlayQueue.DirType;
            }
            else if (xtraTabControl1.SelectedTabPage == tabPageDatabase)
            {
                nDirType = (int)controlDatabase.DirType;
            }
            else if (xtraTabControl1.SelectedTabPage == tabPagePlaylistEditor)
            {
                nDirType = (int)controlPlaylistEditor.DirType;
            }
            else if (xtraTabControl1.SelectedTabPage == tabPageFileManager)
            {
                nDirType = (int)controlFileManager.DirType;
            }

            // Form, player data, clicked item and the list type of the current tab are passed
            // together, so the subscriber can act without referring back to this form.
            TMenuItemClickArgs eArgs = new TMenuItemClickArgs(
                this, dataAudioPlayer,
                 e.Item,
                nDirType);
            // This form does not run the menu command itself; it is raised to the app event
            // manager for whichever code subscribes.
            dataAudioPlayer.App.EventManager.RaiseMenuItemClick(sender, eArgs);
        }


        #region Init and Update

        private void Init()
        {
            // Raised for all of setup, so setting the track bar value below does not send a seek
            // command.
            FireByCode = true;

            LoadMenuItems();
            // The order here sets the order ClickCheckButton walks, but only one button ends up
            // checked whatever the order.
            m_CheckButtons.Add(this.checkButtonSequence);
            m_CheckButtons.Add(this.checkButtonRepeat);
            m_CheckButtons.Add(this.checkButtonRandom);
            m_CheckButtons.Add(this.checkButtonSingle);

            // The picture boxes also act as image holders; the list binding reads these shared
            // static images for its rows, so they must be set before the lists are bound below.
            TMpdItemBindingList.gMusicSongImage = this.pictureBoxSong.BackgroundImage;
            TMpdItemBindingList.gMusicPlayingImage = this.pictureBoxPlaying.BackgroundImage;
            TMpdItemBindingList.gMusicFavoritesImage = this.pictureBoxInPlayQueue.BackgroundImage;

            // Each list control gets its type, the shared player data and this form as caller,
            // which is how it later reaches DoBeforePopupMenu.
            controlPlayQueue.Init(TControlMusicDirAndFiles.MyDirType.PlayQueue, dataAudioPlayer, this);
            controlDatabase.Init(TControlMusicDirAndFiles.MyDirType.Database, dataAudioPlayer, this);
            controlPlaylistEditor.Init(TControlMusicDirAndFiles.MyDirType.PlaylistEditor, dataAudioPlayer, this);
            controlFileManager.Init(TControlMusicDirAndFiles.MyDirType.FileManager, dataAudioPlayer, this);

            // The slider works in whole percent, 0 to 100, matching ElapsedPercent and
            // do_cmd_ElapsedPercent.
            this.trackBarElapsedPercent.Properties.Minimum = 0;
            this.trackBarElapsedPercent.Properties.Maximum = 100;
            this.trackBarElapsedPercent.EditValue = dataAudioPlayer.ElapsedPercent;
            EnableControls();
            FireByCode = false;
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            // Redraws only when new ticks have arrived; TickCount is reset to 0 afterwards, so a
            // second call with no new tick does nothing.
            if (dataAudioPlayer.TickCount > 0)
            {
                // Setting EditValue raises EditValueChanged, which CanFireCmd blocks while
                // FireByCode is true, so a refresh never turns into a seek.
                this.trackBarElapsedPercent.EditValue = dataAudioPlayer.ElapsedPercent;
                this.txtSongInfo.Text = dataAudioPlayer.GetSongInfo();
                this.txtPlayingProgressInfoTop.Text = dataAudioPlayer.GetProgressMsg();
                SyncValueToCheckButtons();

                UpdateCurrentSong();
                dataAudioPlayer.TickCount = 0;
                EnableControls();
            }
            FireByCode = false;

        }

        protected void EnableControls()
        {
            MyPlayingStatus eState = (MyPlayingStatus)dataAudioPlayer.State;
            // Play, Stop and Pause are rewritten only on a state change; the transport click
            // handlers reset the cached state to force a rewrite.
            if (this.m_OldPlayState != eState)
            {
                // Only PLS_Play counts as playing here: while playing, Play is off and Stop and
                // Pause are on; in pause or stop, Play is on and Stop and Pause are off.
                bool bPlaying = eState == MyPlayingStatus.PLS_Play;
                btnPlay.Enabled = !bPlaying;
                btnStop.Enabled = bPlaying;
                btnPause.Enabled = bPlaying;
                m_OldPlayState = eState;
            }
            
            // Next and Previous are recomputed on every call, enabled in both play and pause.
            btnNext.Enabled = this.IsPlayingOrPause(eState);
            btnPrev.Enabled = this.IsPlayingOrPause(eState);
        }

        private bool IsPlayingOrPause(MyPlayingStatus eState)
        {
            if (eState == MyPlayingStatus.PLS_Play || eState == MyPlayingStatus.PLS_Pause)
                return true;
            return false;

        }

        public override void ModulePropertyChangedOutside(Object sender, EventArgs args)
        {
            FireByCode = true;

            // The cast throws InvalidCastException if the sender is not a
            // ModulePropertyDescriptor.
            ModulePropertyDescriptor p = (ModulePropertyDescriptor)sender;

            if (p.Name.Equals("Mute"))
            {
            }

            FireByCode = false;
        }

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

        #endregion

        public override void UpdateUIForPrivilegeImpl(bool bReadOnly)
        {
        }

        /// <summary>
        /// Commands are sent only on real user input with player data present; code-driven control
        /// changes return false here.
        /// </summary>
        private bool CanFireCmd()
        {
            if (FireByCode)
                return false;
            if (dataAudioPlayer == null)
                return false;
            return true;
        }

        protected void ShowError(string sError)
        {
            // Null or empty messages are ignored, leaving any shown error in place.
            if (string.IsNullOrEmpty(sError))
                return;
            lblError.Text = sError;
            this.errorProvider1.SetError(this.lblError, sError);
            // The last row of tlpMain holds the error panel; giving it 35 pixels shows it, and
            // HideError sets it to 0.
            int nIndex = this.tlpMain.RowCount - 1;
            if (nIndex >= 0)
                tlpMain.RowStyles[nIndex].Height = 35;
            // Restarting the count gives each new error the full display time, even if an older
            // one was still shown.
            timerError.Enabled = true;
            m_ErrorTicker = 0;
        }

        protected void HideError()
        {
            // Collapses the error row and stops the timer; the label text and error provider are
            // left as they were.
            int nIndex = this.tlpMain.RowCount - 1;
            if (nIndex >= 0)
                tlpMain.RowStyles[nIndex].Height = 0;
            timerError.Enabled = false;
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            // Forces the next EnableControls call to reapply the transport buttons even if the
            // state reads the same.
            this.m_OldPlayState = MyPlayingStatus.PLS_Unknown;
            dataAudioPlayer.do_cmd_play("");
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            this.m_OldPlayState = MyPlayingStatus.PLS_Unknown;
            dataAudioPlayer.do_cmd_prev();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            this.m_OldPlayState = MyPlayingStatus.PLS_Unknown;
            dataAudioPlayer.do_cmd_next();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            this.m_OldPlayState = MyPlayingStatus.PLS_Unknown;
            dataAudioPlayer.do_cmd_stop();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            this.m_OldPlayState = MyPlayingStatus.PLS_Unknown;
            dataAudioPlayer.do_cmd_pause();
        }

        private void ClickCheckButton(DevExpress.XtraEditors.CheckButton oCheckedButton)
        {
            // Raised so the Checked changes are treated as code-driven; exactly one button is left
            // checked.
            FireByCode = true;
            foreach (DevExpress.XtraEditors.CheckButton oButton in m_CheckButtons)
            {
                if (oCheckedButton == oButton)
                    oButton.Checked = true;
                else
                    oButton.Checked = false;
            }
            FireByCode = false;
        }

        private void checkButtonSequence_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            // BeginUpdate and EndUpdate wrap the four flag writes so they apply as one change; the
            // modes are exclusive, so one is set true and three false.
            dataAudioPlayer.BeginUpdate();
            dataAudioPlayer.Sequence = true;
            dataAudioPlayer.Repeat = false;
            dataAudioPlayer.Random = false;
            dataAudioPlayer.SingleSongMode = false;
            dataAudioPlayer.EndUpdate();
            // The command is sent after EndUpdate, with the flag value just stored, and the
            // buttons are then set to match.
            dataAudioPlayer.do_cmd_sequence(dataAudioPlayer.Sequence);
            ClickCheckButton(checkButtonSequence);
        }

        private void checkButtonRepeat_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            dataAudioPlayer.BeginUpdate();
            dataAudioPlayer.Sequence = false;
            dataAudioPlayer.Repeat = true;
            dataAudioPlayer.Random = false;
            dataAudioPlayer.SingleSongMode = false;
            dataAudioPlayer.EndUpdate();
            dataAudioPlayer.do_cmd_repeat(dataAudioPlayer.Repeat);
            ClickCheckButton(checkButtonRepeat);
        }

        private void checkButtonRandom_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            dataAudioPlayer.BeginUpdate();
            dataAudioPlayer.Sequence = false;
            dataAudioPlayer.Repeat = false;
            dataAudioPlayer.Random = true;
            dataAudioPlayer.SingleSongMode = false;
            dataAudioPlayer.EndUpdate();
            dataAudioPlayer.do_cmd_random(dataAudioPlayer.Random);
            ClickCheckButton(checkButtonRandom);
        }

        private void checkButtonSingle_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            dataAudioPlayer.BeginUpdate();
            dataAudioPlayer.Sequence = false;
            dataAudioPlayer.Repeat = false;
            dataAudioPlayer.Random = false;
            dataAudioPlayer.SingleSongMode = true;
            dataAudioPlayer.EndUpdate();
            dataAudioPlayer.do_cmd_single(dataAudioPlayer.SingleSongMode);
            ClickCheckButton(checkButtonSingle);
        }

        private void checkButtonAutoReconnect_Click(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            // Flips the stored flag and sends the new value in the same step.
            dataAudioPlayer.AutoReconnect = !dataAudioPlayer.AutoReconnect;
            dataAudioPlayer.do_cmd_AutoReconnect(dataAudioPlayer.AutoReconnect);
        }

        private void trackBarElapsedPercent_EditValueChanged(object sender, EventArgs e)
        {
            if (!CanFireCmd())
                return;
            // Runs only on user moves; Value is a percent from 0 to 100 and is sent as a seek.
            dataAudioPlayer.do_cmd_ElapsedPercent(this.trackBarElapsedPercent.Value);
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            DoTabPageChanged(e.Page);
        }

        private void xtraTabControl1_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraTab.IXtraTabPage oTabPage = this.xtraTabControl1.SelectedTabPage;
            // Double-clicking a header reruns ActiveMe for the page already shown.
            DoTabPageChanged(oTabPage);
        }

        private void DoTabPageChanged(DevExpress.XtraTab.IXtraTabPage oTagPage)
        {
            // Nothing happens without player data or a page; a page other than the four leaves all
            // controls alone.
            if ((dataAudioPlayer == null) || (oTagPage == null))
                return;

            if (oTagPage == tabPagePlayQueue)
            {
                controlPlayQueue.ActiveMe(oTagPage);
            }
            else if (oTagPage == tabPageDatabase)
            {
                controlDatabase.ActiveMe(oTagPage);
            }
            else if (oTagPage == tabPagePlaylistEditor)
            {
                controlPlaylistEditor.ActiveMe(oTagPage);
            }
            else if (oTagPage == tabPageFileManager)
            {
                controlFileManager.ActiveMe(oTagPage);
            }


        }


        private void UpdateCurrentSong()
        {
            if (dataAudioPlayer == null)
                return;
            // Song_Pos is passed on both to find the title and to mark the current row in the play
            // queue.
            int nPos = dataAudioPlayer.Song_Pos;
            this.lblPlayingSong.Text = dataAudioPlayer.GetSongTitle(nPos);
            controlPlayQueue.UpdateCurrentSong(nPos);
        }

        protected void OnGetPopupMenuEvent(object sender, TGetPopupMenuArgs eArgs)
        {
            // BigClass is narrowed to a byte before the cast to the list type; SmallClass 0 picks
            // the folder or list menu, any other value the item menu. For example, Database with
            // SmallClass 1 returns popupMenuFiles.
            TControlMusicDirAndFiles.MyDirType eDirType = (TControlMusicDirAndFiles.MyDirType)((byte)eArgs.BigClass);
            switch (eDirType)
            {
                case TControlMusicDirAndFiles.MyDirType.PlayQueue:
                    // The play queue has a single menu, so SmallClass is not checked here.
                    eArgs.ReturnPopupMenu = this.popupMenuPlayQueue;
                    break;
                case TControlMusicDirAndFiles.MyDirType.Database:
                    if (eArgs.SmallClass == 0)
                        eArgs.ReturnPopupMenu = this.popupMenuDirs;
                    else
                        eArgs.ReturnPopupMenu = this.popupMenuFiles;
                    break;
                case TControlMusicDirAndFiles.MyDirType.PlaylistEditor:
                    if (eArgs.SmallClass == 0)
                        eArgs.ReturnPopupMenu = this.popupMenuPlaylists;
                    else
                        eArgs.ReturnPopupMenu = this.popupMenuPlaylist;
                    break;
                case TControlMusicDirAndFiles.MyDirType.FileManager:
                    if (eArgs.SmallClass == 0)
                        eArgs.ReturnPopupMenu = this.popupMenuFileMan_Dir;
                    else
                        eArgs.ReturnPopupMenu = this.popupMenuFileMan_File;
                    // A list type not matched here leaves ReturnPopupMenu as it was.
                    break;
            }


        }

        private void CreateMenuItemLinks_File()
        {
            DevExpress.XtraBars.PopupMenu oMenu = this.popupMenuFileMan_File;
            // Clearing first lets this run more than once without duplicate links.
            oMenu.LinksPersistInfo.Clear();
            AddMenuItemLink(oMenu, this.file_PushFile, false);
            AddMenuItemLink(oMenu, this.file_RenameFile, true);
            AddMenuItemLink(oMenu, this.file_DelFile, false);
            AddMenuItemLink(oMenu, this.file_PullFile, true);
        }

        private void CreateMenuItemLinks_Playlists()
        {
            DevExpress.XtraBars.PopupMenu oMenu = this.popupMenuPlaylists;
            oMenu.LinksPersistInfo.Clear();
            AddMenuItemLink(oMenu, this.playlists_iReplace, false);
            AddMenuItemLink(oMenu, this.playlists_iNew, true);
            AddMenuItemLink(oMenu, this.playlists_iDelete, false);
            AddMenuItemLink(oMenu, this.playlists_iRename, false);
            AddMenuItemLink(oMenu, this.playlists_iClear, true);
        }

        private void CreateMenuItemLinks_Dirs()
        {
            DevExpress.XtraBars.PopupMenu oMenu = this.popupMenuDirs;
            oMenu.LinksPersistInfo.Clear();
            AddMenuItemLink(oMenu, this.directories_iAdd, false);
            AddMenuItemLink(oMenu, this.directories_iReplace, true);
            AddMenuItemLink(oMenu, this.directories_iUpdate, true);
        }

        private void CreateMenuItemLinks_Files()
        {
            DevExpress.XtraBars.PopupMenu oMenu = this.popupMenuFiles;
            oMenu.LinksPersistInfo.Clear();
            AddMenuItemLink(oMenu, this.files_iAddToPlayQueue, false);
            AddMenuItemLink(oMenu, this.files_iAddToPlaylist, true);
        }

        private void CreateMenuItemLinks_Playlist()
        {
            DevExpress.XtraBars.PopupMenu oMenu = this.popupMenuPlaylist;
            oMenu.LinksPersistInfo.Clear();
            AddMenuItemLink(oMenu, this.playlist_iAddToPlayQueue, false);
            AddMenuItemLink(oMenu, this.files_iAddToPlaylist, true);
            AddMenuItemLink(oMenu, this.playlist_iRemove, true);
        }

        private void AddMenuItemLink(
            DevExpress.XtraBars.PopupMenu oPopupMenu,
            DevExpress.XtraBars.BarButtonItem oMenuItem,
            bool bBeginGroup)
        {
            DevExpress.XtraBars.LinkPersistInfo oLink = new DevExpress.XtraBars.LinkPersistInfo(oMenuItem);
            // BeginGroup draws a separator before the item's link.
            oLink.BeginGroup = bBeginGroup;
            oPopupMenu.LinksPersistInfo.Add(oLink);
        }

        public void DoBeforePopupMenu(
          DevExpress.XtraBars.PopupMenu oPopupMenu,
          TControlMusicDirAndFiles.MyDirType eDirType,
          bool bMainOrDetail,
          int nRows, bool bRootDir)
        {
            // Enablement is set just before a menu opens, from the list type, which pane was
            // clicked, the row count and whether the root folder is shown.
            switch (eDirType)
            {
                case TControlMusicDirAndFiles.MyDirType.PlayQueue:
                    foreach (DevExpress.XtraBars.LinkPersistInfo oLink in oPopupMenu.LinksPersistInfo)
                    {
                        // Every queue command needs at least one row, so all are off on an empty
                        // queue.
                        oLink.Item.Enabled = (nRows > 0);
                    }
                    break;
                case TControlMusicDirAndFiles.MyDirType.Database:
                    foreach (DevExpress.XtraBars.LinkPersistInfo oLink in oPopupMenu.LinksPersistInfo)
                    {
                        // Only the item pane depends on the row count here; the folder pane menu
                        // keeps its current state.
                        if (!bMainOrDetail)
                        {
                            oLink.Item.Enabled = (nRows > 0);
                        }
                    }
                    break;
                case TControlMusicDirAndFiles.MyDirType.PlaylistEditor:
                    foreach (DevExpress.XtraBars.LinkPersistInfo oLink in oPopupMenu.LinksPersistInfo)
                    {
                        if (!bMainOrDetail)
                        {
                            oLink.Item.Enabled = (nRows > 0);
                        }
                        else
                        {
                            // Items are matched by Caption, so renaming a caption changes this
                            // logic; New stays on with zero playlists, so the first one can be
                            // made.
                            if (oLink.Item.Caption == "New")
                                oLink.Item.Enabled = true;
                            else
                                oLink.Item.Enabled = (nRows > 0);
                        }
                    }
                    break;
                case TControlMusicDirAndFiles.MyDirType.FileManager:
                    foreach (DevExpress.XtraBars.LinkPersistInfo oLink in oPopupMenu.LinksPersistInfo)
                    {
                        if (!bMainOrDetail)
                        {
                            // Add Files stays on in an empty folder; the other file commands need
                            // a row.
                            if (oLink.Item.Caption == "Add Files")
                                oLink.Item.Enabled = true;
                            else
                                oLink.Item.Enabled = (nRows > 0);
                        }
                        else
                        {
                            // In the root folder, Rename Dir and Delete Dir are always off and the
                            // other items always on, whatever the row count.
                            if (bRootDir)
                            {
                                if (oLink.Item.Caption == "Rename Dir")
                                    oLink.Item.Enabled = false;
                                else if (oLink.Item.Caption == "Delete Dir")
                                    oLink.Item.Enabled = false;
                                else
                                    oLink.Item.Enabled = true;
                            }
                            else
                            {
                                oLink.Item.Enabled = (nRows > 0);
                            }
                        }
                    }
                    break;


                case TControlMusicDirAndFiles.MyDirType.RecorderFileManager:
                    break;
            }
        }

        private void timerError_Tick(object sender, EventArgs e)
        {
            m_ErrorTicker++;
            // With the 1000 ms interval, the count passes 30 on the 31st tick, so an error stays
            // shown for about 31 seconds.
            if (m_ErrorTicker > 30)
            {
                HideError();
                m_ErrorTicker = 0;
                timerError.Enabled = false;
            }
        }
    }
}
