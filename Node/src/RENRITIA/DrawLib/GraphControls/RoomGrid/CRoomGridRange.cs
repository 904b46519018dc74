namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// 单元房间编码表区域（就是一个RoomID对应的所有RoomGridCell）
    /// </summary>
    public class CRoomGridRange : MyListBase<IRoomGridCell>
    {
        private long m_RoomID = 0;

        /// <summary>
        /// 新建构造函数
        /// </summary>
        /// <param name="nRoomID"></param>
        public CRoomGridRange(long nRoomID)
        {
            m_RoomID = nRoomID;
        }

        /// <summary>
        /// RoomID
        /// </summary>
        public long RoomID
        {
            get { return m_RoomID; }
        }
    }
}
