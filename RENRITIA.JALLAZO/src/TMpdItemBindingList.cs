/*
 * Keeps MPD items (directories, songs or playlists) in a data-bindable list and parses a binary
 * reply buffer into three such lists. AddObject passes the current Count as the new item's
 * position, and removals renumber the rest so positions stay contiguous. SetPlayingPos and
 * SetPlayingByTitle swap item icons using the shared static images. ParseBufferIntoMpdItemss reads
 * a header and a run of entity records; directories and playlists, and songs unless the command is
 * a bare "playlist", are de-duplicated and sorted by title, and library songs are linked to
 * matching play-queue items through Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DMModuleLib.DataAccess;
using DMModuleLib.DataAccess.DesignFiles;


namespace RENRITIA.JALLAZO
{
    public class TMpdItemBindingList : BindingList<TMpdItem>
    {
        /// <summary>
        /// Fixed width of the command string at the start of a reply buffer.
        /// </summary>
        protected const int C_Cmd_MaxLength = 50;

        /// <summary>
        /// Title of the entry ParseBufferIntoMpdItemss places first in every directory list.
        /// </summary>
        public const string C_AllDirs = "../";

        /// <summary>
        /// Shared icons assigned by SetPlayingPos and SetPlayingByTitle; items get whatever these
        /// hold when those methods run.
        /// </summary>
        public static Image gMusicFavoritesImage;
        public static Image gMusicPlayingImage;
        public static Image gMusicSongImage;

        private string m_Cmd = "";
        /// <summary>
        /// Stays -1 until SetPlayingPos is called.
        /// </summary>
        private int m_Song_Pos = -1;
        private MyMpdEntityType m_EntityType = MyMpdEntityType.MPD_ENTITY_TYPE_UNKNOWN;

        public TMpdItemBindingList()
        {
        }

        public TMpdItemBindingList(MyMpdEntityType eEntityType)
        {
            m_EntityType = eEntityType;
        }

        public MyMpdEntityType EntityType
        {
            get
            {
                return this.m_EntityType;
            }
        }

        //添加一项(使用默认图片)
        public TMpdItem AddObject(MyMpdEntityType eEntityType, string sTitle, float nFileSizeMB)
        {
            // Count before Add becomes the new item's position: in a list of 3 items the new one
            // gets 3.
            TMpdItem oItem = new TMpdItem(Count, eEntityType, sTitle, nFileSizeMB);
            this.Add(oItem);
            return oItem;
        }

        /// <summary>
        /// Reads only the fixed-width command from offset 0 into m_Cmd; when the buffer or its
        /// bytes are null it returns "" and leaves Cmd unchanged.
        /// </summary>
        public string  ReadCmdID(TBuffer oBuffer)
        {
            if (oBuffer == null)
                return "";
            
            if (oBuffer.GetBuffer() == null)
                return "";
            
            m_Cmd = "";
            TBufferReader oReader = new TBufferReader(oBuffer.GetBuffer());
            int nOffset = 0;
            m_Cmd = oReader.ReadFixedString(ref nOffset, C_Cmd_MaxLength);
            return m_Cmd;
        }

        public string Cmd
        {
            get
            {
                return m_Cmd;
            }
        }


        /// <summary>
        /// Linear scan for the first exact, case-sensitive title match; returns null when none
        /// matches.
        /// </summary>
        public TMpdItem FindByTitle(string sTitle)
        {
            TMpdItem oItem = null;
            for (int i = 0; i < Count; i++)
            {
                oItem = this[i];
                if (oItem.Title == sTitle)
                    return oItem;
            }
            return null;
        }

        //设置播放序号
        public void SetPlayingPos(int nPlayPos)
        {
            TMpdItem oItem = null;
            for (int i = 0; i < Count; i++)
            {
                oItem = this[i];
                // Items whose index equals nPlayPos get the playing icon and all others the song
                // icon, so a position with no match leaves no item marked.
                if (oItem.Index == nPlayPos)
                {
                    oItem.ItemIcon = gMusicPlayingImage;
                }
                else
                    oItem.ItemIcon = gMusicSongImage;
            }
            m_Song_Pos = nPlayPos;
        }

        //设置播放标题
        public void SetPlayingByTitle(string sTitle)
        {
            TMpdItem oItem = null;
            for (int i = 0; i < Count; i++)
            {
                oItem = this[i];
                // Every item with this title is marked; unlike SetPlayingPos, Song_Pos is not
                // updated.
                if (oItem.Title == sTitle)
                {
                    oItem.ItemIcon = gMusicPlayingImage;
                }
                else
                    oItem.ItemIcon = gMusicSongImage;
            }
        }

        public int Song_Pos
        {
            get
            {
                return m_Song_Pos;
            }
        }

        public void RebuildIndeies()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].F_SetIndex(i);
            }
        }

        /// <summary>
        /// Renumbering after each removal keeps positions contiguous: removing position 1 from
        /// 0,1,2,3 leaves items numbered 0,1,2.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            RebuildIndeies();
        }


        /// <summary>
        /// offset is where the reply starts in the buffer; oPlayQueueBindedList is searched to link
        /// songs to play-queue items and may be null.
        /// </summary>
        public static TMpdItemBindingLists ParseBufferIntoMpdItemss(TBuffer oBuffer, TMpdItemBindingList oPlayQueueBindedList, int offset = 0)
        {
            TMpdItemBindingLists mpdItemsList = new TMpdItemBindingLists();

            TMpdItemBindingList oDirBindingList = mpdItemsList.DirMpdItems;
            // The ../ entry is added before the null checks, so even an empty result contains it.
            oDirBindingList.AddObject(MyMpdEntityType.MPD_ENTITY_TYPE_DIRECTORY, TMpdItemBindingList.C_AllDirs, 0);

            TMpdItemBindingList oSongBindingList = mpdItemsList.SongMpdItems;
            TMpdItemBindingList oListBindingList = mpdItemsList.PlaylistMpdItems;


            if (oBuffer == null)
                return mpdItemsList;

            if (oBuffer.GetBuffer() == null)
                return mpdItemsList;

            TBufferReaderExtend oReader = new TBufferReaderExtend(oBuffer.GetBuffer());
            int nOffset = offset;   //偏移位置.

            // Header layout: fixed-width command, Int32 record count, Int16 sender, Int16
            // modifier, a version byte and three spare bytes.
            mpdItemsList.CmdAndArgs = oReader.ReadFixedString(ref nOffset, C_Cmd_MaxLength);
            // Compares the whole command text, before the '|' split: only a bare "playlist" adds
            // songs directly in reply order with duplicates kept, while "playlist|name" and other
            // commands de-duplicate and sort them.
            bool bLoadingPlaylistNames = mpdItemsList.CmdAndArgs == "playlist";
            mpdItemsList.TotalCount = oReader.ReadInt32(ref nOffset);

            mpdItemsList.Sender = oReader.ReadInt16(ref nOffset);
            mpdItemsList.Modifier = oReader.ReadInt16(ref nOffset);
            mpdItemsList.WriteVersionID = oReader.ReadByte(ref nOffset);

            mpdItemsList.Spare2 = oReader.ReadByte(ref nOffset);
            mpdItemsList.Spare3 = oReader.ReadByte(ref nOffset);
            mpdItemsList.Spare4 = oReader.ReadByte(ref nOffset);

            mpdItemsList.ParseCmdAndArgs();
            // A count above 20000 stops parsing after the header, returning only the ../ entry and
            // the header fields.
            if (mpdItemsList.TotalCount > 20000)    //容错
                return mpdItemsList;

            MyMpdEntityType oEntityType = MyMpdEntityType.MPD_ENTITY_TYPE_UNKNOWN;
            TMpdItem oItem = null;
            TMpdItem oPlayQueueItem = null;

            // True for a "playlist" command with no parameter; songs are linked to the play queue
            // only when this is false.
            bool bBelongToPlayQueue = mpdItemsList.BelongToPlayQueue;
            SortedList<string, string> oDirDictionary = new SortedList<string, string>();
            SortedList<string, string> oPlaylistDictionary = new SortedList<string, string>();

            SortedList<string, TMpdItem> oSongDictionary = new SortedList<string, TMpdItem>();
            string sTitle;
            float nFileSizeMB = 0;

            byte nWriteVersion = mpdItemsList.WriteVersionID;

            for (int i = 0; i < mpdItemsList.TotalCount; i++)
            {
                // Each record holds an entity type byte, a length-prefixed title and, from write
                // version 1, a float file size rounded to two decimals, so 3.14159 becomes 3.14.
                oEntityType = (MyMpdEntityType)oReader.ReadByte(ref nOffset);
                sTitle = oReader.ReadStringWithLength(ref nOffset);
                nFileSizeMB = 0;

                if (nWriteVersion >= 1) //1.3开始支持把文件尺寸发送到 C#
                {
                    nFileSizeMB = oReader.ReadFloat(ref nOffset);
                    nFileSizeMB = (float)Math.Round((double)nFileSizeMB, 2);
                }

                switch (oEntityType)
                {
                    case MyMpdEntityType.MPD_ENTITY_TYPE_DIRECTORY:
                        if (!oDirDictionary.ContainsKey(sTitle))
                            oDirDictionary.Add(sTitle, sTitle);
                        break;
                    
                    case MyMpdEntityType.MPD_ENTITY_TYPE_SONG:
                        if (bLoadingPlaylistNames)
                        {
                            oItem = oSongBindingList.AddObject(oEntityType, sTitle, nFileSizeMB);
                        }
                        else
                        {
                            oItem = new TMpdItem(0, oEntityType, sTitle, nFileSizeMB);
                            // For duplicate titles the first record is kept and later ones are
                            // dropped.
                            if (!oSongDictionary.ContainsKey(sTitle))
                                oSongDictionary.Add(sTitle, oItem);
                        }
                        break;
                    
                    case MyMpdEntityType.MPD_ENTITY_TYPE_PLAYLIST:// "playlist":
                        if (!oPlaylistDictionary.ContainsKey(sTitle))
                            oPlaylistDictionary.Add(sTitle, sTitle);
                        break;

                    // Records of other types add nothing to any list.
                    default:
                        oItem = null;
                        break;
                }

                // Tag receives the play-queue item with the same title, or null when the title is
                // not queued.
                if (!bBelongToPlayQueue && oItem != null && oPlayQueueBindedList != null)
                {
                    oPlayQueueItem = oPlayQueueBindedList.FindByTitle(sTitle);
                    oItem.Tag = oPlayQueueItem;
                }
            }

            // The sorted lists hand back titles in key order, so directories, then playlists, then
            // songs are appended sorted by title after ../.
            for (int i = 0; i < oDirDictionary.Count; i++)
            {
                sTitle = oDirDictionary.Values[i];
                oEntityType = MyMpdEntityType.MPD_ENTITY_TYPE_DIRECTORY;
                oItem = oDirBindingList.AddObject(oEntityType, sTitle, 0);
            }

            for (int i = 0; i < oPlaylistDictionary.Count; i++)
            {
                sTitle = oPlaylistDictionary.Values[i];
                oEntityType = MyMpdEntityType.MPD_ENTITY_TYPE_PLAYLIST;
                oItem = oListBindingList.AddObject(oEntityType, sTitle, 0);
            }

            for (int i = 0; i < oSongDictionary.Count; i++)
            {
                oItem = oSongDictionary.Values[i];
                oEntityType = MyMpdEntityType.MPD_ENTITY_TYPE_SONG;
                sTitle = oItem.Title;
                nFileSizeMB = oItem.FileSizeMB;
                // Songs are re-created through AddObject so each gets its final position, with Tag
                // copied from the temporary item; after a bare "playlist" reply this loop adds
                // nothing, as songs were added directly.
                oSongBindingList.AddObject(oEntityType, sTitle, nFileSizeMB).Tag = oItem.Tag;
            }

            //返回列表
            return mpdItemsList;
        }//ParseBufferIntoMpdItemss
    }//TMpdItemBindingList
}//DM.JALLAZO
