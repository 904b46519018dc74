#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /* 
    * 说明: [适用于DM8500]鼠标动作
    * 备注:
    * 设计鼠标操作,只可能为几种类型！！！(方案二)
    */
    public enum DevGridMouseAction
    {
        /// <summary>
        /// The values run implicitly from 0. The groups are all, row, column, diagonal, crosspoint
        /// or selection, and level, and inserting an entry shifts every later one.
        /// </summary>
        ToggleAll = 0,
        TurnAllOn,
        TurnAllOff,

        ToggleRow,
        TurnRowOn,
        TurnRowOff,

        ToggleColumn,
        TurnColumnOn,
        TurnColumnOff,

        TurnDiagonalOn,
        TurnDiagonalOff,

        ToggleCrossPoint,
        TurnSelectedOn,
        TurnSelectedOff,

        Level,
    }
}
