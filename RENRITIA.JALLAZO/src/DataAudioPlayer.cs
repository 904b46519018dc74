using System;
using System.IO;
using RENRITIA.JALLAZO.Extends;
using DMModuleLib.DataAccess;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The audio player block: its play modes, the player state the device reports and the MPD-style
    /// commands (play, add, playlists, files) sent to it. Each command goes out as its MusicPlr_cmd_
    /// attribute with a text argument; two arguments are joined by '|', the form the device echoes
    /// back in the CmdAndArgs of its item lists.
    /// </summary>
    [Serializable]
    public class DataAudioPlayer : TDataBaseExtend
    {
        /// <summary>
        /// With the control inputs shown the block gets one logic input per transport button of
        /// its dialog: play, pause, stop, previous and next.
        /// </summary>
        public const int C_LogicInputCount = 5;

        private bool m_Repeat = false;
        private bool m_Random = false;
        private bool m_SingleSongMode = false;
        private bool m_Sequence = true;
        private bool m_AutoReconnect = false;

        public int State = (int)MyPlayingStatus.PLS_Unknown;
        public int Song_Pos = -1;
        public int ElapsedPercent = 0;
        public int Elapsed_Time = 0;
        public int Total_Time = 0;
        public int Kbit_Rate = 0;
        public int Sample_Rate = 0;
        public string Error = "";

        [NonSerialized]
        public TMpdItemBindingLists MpdItemss = null;
        [NonSerialized]
        public TMpdItemBindingList PlayQueueBindedList = null;
        [NonSerialized]
        public TMpdItemBindingList PlaylistMpdItems = new TMpdItemBindingList(MyMpdEntityType.MPD_ENTITY_TYPE_PLAYLIST);

        public DataAudioPlayer(CModule module) : base(module)
        {
            Copyable = true;
            CopyDSPable = false;
        }

        public bool Repeat { get { return m_Repeat; } set { m_Repeat = value; } }
        public bool Random { get { return m_Random; } set { m_Random = value; } }
        public bool SingleSongMode { get { return m_SingleSongMode; } set { m_SingleSongMode = value; } }
        public bool Sequence { get { return m_Sequence; } set { m_Sequence = value; } }
        public bool AutoReconnect { get { return m_AutoReconnect; } set { m_AutoReconnect = value; } }

        /// <summary>
        /// Shows or hides the block's control inputs (its top ports).
        /// </summary>
        public bool ShowLogicInputs
        {
            get { return Module.ModuleProto.nTop > 0; }
            set
            {
                if (value == ShowLogicInputs) return;
                Module.ChangeInOutTopNum(Module.ModuleProto.nIn, Module.ModuleProto.nOut, value ? C_LogicInputCount : 0);
            }
        }

        #region Player commands

        private void SendCmd(EnumAttrType eAttrType, string sArgs)
        {
            // Every command is queued even when the same one is still pending (add, add, ...).
            OnInnerFireCmd((int)eAttrType, DT._string, sArgs ?? "", true);
        }

        public void do_cmd_play(string sPos) { SendCmd(EnumAttrType.MusicPlr_cmd_play, sPos); }
        public void do_cmd_pause() { SendCmd(EnumAttrType.MusicPlr_cmd_pause, ""); }
        public void do_cmd_stop() { SendCmd(EnumAttrType.MusicPlr_cmd_stop, ""); }
        public void do_cmd_next() { SendCmd(EnumAttrType.MusicPlr_cmd_next, ""); }
        public void do_cmd_prev() { SendCmd(EnumAttrType.MusicPlr_cmd_prev, ""); }
        public void do_cmd_add(string sTitle) { SendCmd(EnumAttrType.MusicPlr_cmd_add, sTitle); }
        public void do_cmd_del(string sPos) { SendCmd(EnumAttrType.MusicPlr_cmd_del, sPos); }
        public void do_cmd_clear() { SendCmd(EnumAttrType.MusicPlr_cmd_clear, ""); }
        public void do_cmd_update() { SendCmd(EnumAttrType.MusicPlr_cmd_update, ""); }
        public void do_cmd_ls(string sDir) { SendCmd(EnumAttrType.MusicPlr_cmd_ls, sDir); }
        public void do_cmd_playlist(string sName) { SendCmd(EnumAttrType.MusicPlr_cmd_playlist, sName); }
        public void do_cmd_lsplaylists() { SendCmd(EnumAttrType.MusicPlr_cmd_lsplaylists, ""); }
        public void do_cmd_save(string sName) { SendCmd(EnumAttrType.MusicPlr_cmd_save, sName); }
        public void do_cmd_rm(string sName) { SendCmd(EnumAttrType.MusicPlr_cmd_rm, sName); }
        public void do_cmd_playlistclear(string sName) { SendCmd(EnumAttrType.MusicPlr_cmd_playlistclear, sName); }
        public void do_cmd_playlistadd(string sName, string sTitles) { SendCmd(EnumAttrType.MusicPlr_cmd_playlistadd, sName + "|" + sTitles); }
        public void do_cmd_playlistdelete(string sName, string sTitle) { SendCmd(EnumAttrType.MusicPlr_cmd_playlistdelete, sName + "|" + sTitle); }
        public void do_cmd_playlistrename(string sName, string sNewName) { SendCmd(EnumAttrType.MusicPlr_cmd_playlistrename, sName + "|" + sNewName); }

        /// <summary>
        /// Loads a playlist into the play queue; false when there is no name to load.
        /// </summary>
        public bool do_cmd_load(string sName)
        {
            if (string.IsNullOrEmpty(sName)) return false;
            SendCmd(EnumAttrType.MusicPlr_cmd_load, sName);
            return true;
        }

        public void do_cmd_repeat(bool bOn) { ExecSwitchCmd(EnumAttrType.MusicPlr_Repeat, bOn); }
        public void do_cmd_random(bool bOn) { ExecSwitchCmd(EnumAttrType.MusicPlr_Random, bOn); }
        public void do_cmd_single(bool bOn) { ExecSwitchCmd(EnumAttrType.MusicPlr_SingleSongMode, bOn); }
        public void do_cmd_sequence(bool bOn) { ExecSwitchCmd(EnumAttrType.MusicPlr_Sequence, bOn); }
        public void do_cmd_AutoReconnect(bool bOn) { ExecSwitchCmd(EnumAttrType.MusicPlr_AutoReconnect, bOn); }

        public void do_cmd_ElapsedPercent(int nPercent)
        {
            OnInnerFireCmd((int)EnumAttrType.MusicPlr_ElapsedPercent, DT._int, nPercent, true);
        }

        #endregion

        #region Player state

        /// <summary>
        /// Title of the play-queue song at nPos (0-based), or "" when the queue lacks it.
        /// </summary>
        public string GetSongTitle(int nPos)
        {
            TMpdItemBindingList oQueue = PlayQueueBindedList;
            if (oQueue == null) return "";
            foreach (TMpdItem oItem in oQueue)
            {
                if (oItem.Index == nPos) return oItem.Title;
            }
            return "";
        }

        public string GetSongTitle()
        {
            return GetSongTitle(Song_Pos);
        }

        public TMpdItem FindItemInPlayQueue(string sTitle)
        {
            return PlayQueueBindedList == null ? null : PlayQueueBindedList.FindByTitle(sTitle);
        }

        public string GetSongInfo()
        {
            if (Kbit_Rate <= 0) return "";
            return Kbit_Rate + " kbps" + (Sample_Rate > 0 ? "\n" + Sample_Rate + " Hz" : "");
        }

        /// <summary>
        /// Elapsed and total time as "m:ss / m:ss".
        /// </summary>
        public string GetProgressMsg()
        {
            return ToMinSec(Elapsed_Time) + " / " + ToMinSec(Total_Time);
        }

        private static string ToMinSec(int nSeconds)
        {
            if (nSeconds < 0) nSeconds = 0;
            return (nSeconds / 60) + ":" + (nSeconds % 60).ToString("00");
        }

        /// <summary>
        /// Takes an item list the device sent: the play-queue listing becomes the play queue and a
        /// playlist listing the known playlists.
        /// </summary>
        private void ReceiveMpdItemList(TBuffer oBuffer)
        {
            TMpdItemBindingLists oLists = TMpdItemBindingList.ParseBufferIntoMpdItemss(oBuffer, PlayQueueBindedList);
            lock (this)
            {
                MpdItemss = oLists;
                if (oLists.BelongToPlayQueue)
                    PlayQueueBindedList = oLists.SongMpdItems;
                else if (oLists.Cmd == "lsplaylists")
                    PlaylistMpdItems = oLists.PlaylistMpdItems;
            }
        }

        #endregion

        #region Core Data Maps

        public override int PackAttrs(bool isFull, ref byte[] mapData, ref byte[] dataPv
            , ref short attrsCount, ref short attrsCountPv, ref int offsetAttr, ref int offsetAttrPv
            , ref short attrsDataLen, ref short attrsDataLenPv)
        {
            if (IsPreset) return 0;
            FillAttr((int)EnumAttrType.MusicPlr_Repeat, DT._bool, Repeat, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_Random, DT._bool, Random, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_SingleSongMode, DT._bool, SingleSongMode, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_Sequence, DT._bool, Sequence, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_AutoReconnect, DT._bool, AutoReconnect, ref mapData, ref offsetAttr, ref attrsDataLen);
            attrsCount += 5;
            return 0;
        }

        public override int UnpackAttr(byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType eAttrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + AttrOffset_AttrType);
            object value = null;
            switch (eAttrType)
            {
                case EnumAttrType.MusicPlr_Repeat: value = m_Repeat = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Random: value = m_Random = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_SingleSongMode: value = m_SingleSongMode = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Sequence: value = m_Sequence = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_AutoReconnect: value = m_AutoReconnect = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_State: value = State = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Song_Pos: value = Song_Pos = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_ElapsedPercent: value = ElapsedPercent = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Elapsed_Time: value = Elapsed_Time = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Total_Time: value = Total_Time = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Kbit_Rate: value = Kbit_Rate = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_AudioFormat_Sample_Rate: value = Sample_Rate = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Error: value = Error = GetAttrStringValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_MpdItemList:
                    ReceiveMpdItemList(GetAttrBufferValue(data, attrInfoOffset));
                    value = MpdItemss;
                    break;
            }
            return OnAttrUnpacked(eAttrType, value);
        }

        #endregion

        #region Binary Methods - ReadDSP, WriteDSP

        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;
            m_Repeat = rd.ReadBoolean();
            m_Random = rd.ReadBoolean();
            m_SingleSongMode = rd.ReadBoolean();
            m_Sequence = rd.ReadBoolean();
            m_AutoReconnect = rd.ReadBoolean();
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(m_Repeat);
            wt.Write(m_Random);
            wt.Write(m_SingleSongMode);
            wt.Write(m_Sequence);
            wt.Write(m_AutoReconnect);
            return true;
        }

        #endregion

        public override void CreateProperties()
        {
            Module.CreatePropertiesCommon();
        }
    }
}
