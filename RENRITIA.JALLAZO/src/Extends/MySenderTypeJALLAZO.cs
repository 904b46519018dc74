using System.Windows.Forms;


namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 发送类型
    /// </summary>
    public enum MySenderTypeJALLAZO
    {
        /// <summary>
        /// Records whether a value came from unpacking device data or from user input, so handlers
        /// can tell the two apart.
        /// </summary>
        SenderType_Unknown,
        /// <summary>
        /// 程序解包方式
        /// </summary>
        SenderType_UnpackAttr,
        /// <summary>
        /// 通过用户界面输入方式
        /// </summary>
        SenderType_ByUI,
    }
}
