/*
 * Contract for starting a read and for handling received commands.
 */
using System.Windows.Forms;


namespace RENRITIA.JALLAZO.Net.Cmd
{
    public interface ICmdHandler
    {

        void BeginRead();

        void HandleReceivedCmds();
    }
}
