namespace JALLAZO.Net.Cmd
{
    /// <summary>
    /// Turns a command code and payload into a frame for one device generation.
    /// </summary>
    public interface ICmdPacker
    {
        /// <summary>
        /// 封装命令.
        /// </summary>
        /// <param name="cmdID">命令标识.</param>
        /// <param name="data">命令内容.</param>
        byte[] Pack(byte[] cmdID, short clientID, byte[] data);
    }
}
