/*
 * Byte-sized reply status codes whose numeric values must match on server and client.
 */
using System.Windows.Forms;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 回复的状态信息；
    /// 回复状态信息必须同时让服务器和客户端识别，服务器和客户
    /// 端的回复状态信息对应位置只能赋同一个值；
    /// </summary>
    public enum MyReplyStatus : byte
    {
        /// <summary>
        /// Implicit values: Failed is 0, Success is 1.
        /// </summary>
        Failed,
        Success,
        Continue = 98,
        None = 99,
    }
}
