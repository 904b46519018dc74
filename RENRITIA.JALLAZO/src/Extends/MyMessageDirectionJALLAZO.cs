using System.Windows.Forms;


namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// Stored as a byte; Unknown is zero, the default for an unset field.
    /// </summary>
    public enum MyMessageDirectionJALLAZO : byte
    {
        Unknown,
        /// <summary>
        /// 单片机发给PC端
        /// </summary>
        ToNetwork,
        /// <summary>
        /// PC端发给单片机
        /// </summary>
        FromNetwork,
    }
}
