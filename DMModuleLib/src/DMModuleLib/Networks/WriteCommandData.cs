/*
 * Declares a callback that receives a TBufferWriter and a command-data offset and returns an int.
 */
using DMModuleLib.DataAccess.DesignFiles;

namespace DMModuleLib.Networks
{
    public delegate int WriteCommandDataDelegate(TBufferWriter wt, int offsetCmdData);
}
