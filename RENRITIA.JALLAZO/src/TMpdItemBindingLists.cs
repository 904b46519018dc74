/*
 * Holds the result of parsing one MPD reply: header fields plus separate bindable lists for
 * directories, songs and playlists. ParseCmdAndArgs splits CmdAndArgs at '|' into Cmd and Param,
 * and BelongToPlayQueue and BelongToPlaylistDetail then tell a bare "playlist" command from one
 * that names a playlist.
 */
using System;

namespace RENRITIA.JALLAZO
{
    public class TMpdItemBindingLists
    {
        public int TotalCount = 0;                      //== Directories.Count + Files.Count + Playlsts.Count
        public string CmdAndArgs = "";
        public short Sender = 0;
        public short Modifier = 0; 
        public byte WriteVersionID = 0;
        public byte Spare2 = 0;
        public byte Spare3 = 0;
        public byte Spare4 = 0;
        protected const string C_Playlist = "playlist";

        public string Cmd = "";
        public string Param = "";

        public bool HasParam
        {
            get { return !string.IsNullOrEmpty(Param); }
        }

        /// <summary>
        /// Example: "playlist|Rock" gives Cmd "playlist" and Param "Rock", "lsinfo" gives Param "",
        /// and text after a second '|' is ignored.
        /// </summary>
        public void ParseCmdAndArgs()
        {
            string sSour = CmdAndArgs;
            string[] values = sSour.Split('|');
            if (values.Length < 1)
                return;
            Cmd = values[0];
            Param = "";
            if (values.Length < 2)
                return;
            Param = values[1];
        }
        public bool BelongToPlayQueue
        {
            get
            {
                return Cmd == C_Playlist && !HasParam;
            }
        }

        public bool BelongToPlaylistDetail
        {
            get
            {
                return Cmd == C_Playlist && HasParam;
            }
        }

        /// <summary>
        /// Each list is created with its entity type, which its EntityType property then reports.
        /// </summary>
        public TMpdItemBindingList DirMpdItems = new TMpdItemBindingList(MyMpdEntityType.MPD_ENTITY_TYPE_DIRECTORY);
        public TMpdItemBindingList SongMpdItems = new TMpdItemBindingList(MyMpdEntityType.MPD_ENTITY_TYPE_SONG);
        public TMpdItemBindingList PlaylistMpdItems = new TMpdItemBindingList(MyMpdEntityType.MPD_ENTITY_TYPE_PLAYLIST);
    }

}//DM.JALLAZO
