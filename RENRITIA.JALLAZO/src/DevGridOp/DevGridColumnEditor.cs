#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /*
     * 说明: 节点编辑器类型
     * 备注: 便于区分编辑框的界面表现
     */
    public enum DevGridColumnEditor
    {
        /// <summary>
        /// 文本编辑框
        /// </summary>
        TextEditor,
        /// <summary>
        /// 数值编辑框
        /// </summary>
        NumericEditor,
        /// <summary>
        /// 无线选择框
        /// </summary>
        RadioButton,
    }
}
