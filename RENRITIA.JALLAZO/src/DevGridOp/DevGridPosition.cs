#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// 网格外层控件位置
    /// </summary>
    public enum DevGridPosition
    {
        /// <summary>
        /// 左边标识
        /// </summary>
        Left = 0,
        /// <summary>
        /// 上方标识行,位于Top之前
        /// </summary>
        TopAbove,
        /// <summary>
        /// 上方标识行
        /// </summary>
        Top ,
        /// <summary>
        /// 右边标识
        /// </summary>
        Right ,
        /// <summary>
        /// 主体区域
        /// </summary>
        Main ,
        /// <summary>
        /// 左边两列标识
        /// </summary>
        LeftTwoColumns,
    }
}
