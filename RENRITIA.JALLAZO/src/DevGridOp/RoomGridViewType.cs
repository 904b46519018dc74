using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// Chooses how much of each room the grid shows.
    /// </summary>
    public enum RoomGridViewType
    {
        /// <summary>
        /// 显示一切
        /// </summary>
        FullView,
        /// <summary>
        /// 不显示各设备的细节信息
        /// </summary>
        CompactView
    }
}     
