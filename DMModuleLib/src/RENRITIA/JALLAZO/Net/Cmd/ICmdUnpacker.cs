namespace RENRITIA.JALLAZO.Net.Cmd
{
    /// <summary>
    /// Reverses a packer, returning the parsed command from a received frame.
    /// </summary>
    public interface ICmdUnpacker
    {
        /// <summary>
        /// 解封命令.
        /// </summary>
        /// <param name="data">带解封的命令.</param>
        /// <returns>返回解封的数据区</returns>
        CCmdRaw Unpack(byte[] data);
    }
}
