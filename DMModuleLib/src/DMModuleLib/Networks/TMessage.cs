/*
 * Packs a command into a complete frame with the first offset set to 0.
 */
namespace DMModuleLib.Networks
{
    public class TMessage
    {
        public static byte[] PackCommand(byte[] cmdID, ushort nClientID, byte[] cmdData)
        {
            return TMessageData.PackCommand(cmdID, nClientID, 0, cmdData);
        }
    }
}
