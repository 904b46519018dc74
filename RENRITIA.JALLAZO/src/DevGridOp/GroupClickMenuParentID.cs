#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /*
     * 说明: Set Room Group菜单的父ID枚举
     */
    public enum GroupClickMenuParentID
    {
        /// <summary>
        /// The ordinals run from 0 to 2, in this order.
        /// </summary>
        SetSelectedRoomGroup,
        SetRowRoomGroup,
        SetColumnRoomGroup,
    }
}
