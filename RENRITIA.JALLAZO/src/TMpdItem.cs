/*
 * Holds one list entry's index, entity type, title, size in MB and play-queue flag, plus an icon
 * taken from the shared images on TMpdItemBindingList. Setting InPlayQueue swaps that icon between
 * the favorites and song images, and PosInPlayQueue reports the index shifted to 1-based.
 */
using System;
using System.Drawing;

namespace RENRITIA.JALLAZO
{
    public class TMpdItem
    {
        private int m_Index = 0;
        private MyMpdEntityType m_EntityType = MyMpdEntityType.MPD_ENTITY_TYPE_UNKNOWN;
        private String m_Title = "";
        private Boolean m_InPlayQueue = false;

        private Image m_ItemIcon = null; // 图标
        public TMpdItem Tag = null; // 保存一个标签

        private float m_FileSizeMB = 0;


        public TMpdItem(int nIndex, MyMpdEntityType nEntityType, String sTitle, float nFileSizeMB)
        {
            m_Index = nIndex;
            m_Title = sTitle;
            m_EntityType = nEntityType;
            m_FileSizeMB = nFileSizeMB;

            m_ItemIcon = TMpdItemBindingList.gMusicSongImage;

        }

        /// <summary>
        /// The only way to change Index after construction.
        /// </summary>
        internal void F_SetIndex(int nIndex)
        {
            m_Index = nIndex;
        }
        /// <summary>
        /// Leaves the entity type unknown, the title empty and the size zero; only the icon is set.
        /// </summary>
        public TMpdItem()
        {
            m_ItemIcon = TMpdItemBindingList.gMusicSongImage;
        }

        public MyMpdEntityType EntityType
        {
            get
            {
                return m_EntityType;
            }
        }
        public String Title
        {
            set
            {
                m_Title = value;
            }
            get
            {
                return m_Title;
            }
        }

        public float FileSizeMB
        {
            get { return m_FileSizeMB; }
            set { m_FileSizeMB = value; }
        }

        /// <summary>
        /// Returns the same stored title as Title, without any change.
        /// </summary>
        public String ValidTitle
        {
            get
            {
                return m_Title;
            }
        }
        public Boolean InPlayQueue // 播放队列
        {
            get
            {
                return m_InPlayQueue;
            }
            set
            {
                m_InPlayQueue = value;
                // Any icon set through ItemIcon is replaced here whenever this flag is assigned.
                if (m_InPlayQueue)
                    m_ItemIcon = TMpdItemBindingList.gMusicFavoritesImage;
                else
                    m_ItemIcon = TMpdItemBindingList.gMusicSongImage;
            }
        }
        public int Index
        {
            get
            {
                return m_Index;
            }
        }
        public int PosInPlayQueue // 1-based,播放队列下的位置 , 应用程序应该忽略它的index值
        {
            get
            {
                // Index 0 gives position 1, index 4 gives position 5.
                return m_Index + 1;
            }
        }

        public Image ItemIcon
        {
            set
            {
                m_ItemIcon = value;
            }
            get
            {
                return m_ItemIcon;
            }
        }
    }
}
