/*
 * Runs the automatic GPIO output blink sequence. It sends level commands for pins 0 to 5 (GPIO1 to
 * GPIO6) and pauses SEND_INTERVAL ms after each visible change so the operator can watch the
 * outputs.
 */
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using DevExpress.XtraEditors;
using RENRITIA.Utils;
using RENRITIA.DrawLib;
using System.Threading;

namespace IXRATOR
{
    public partial class FormTest : XtraForm
    {
        //自动测试GPIO输出
        private void AutoTestGpioOutput()
        {
            // All six outputs are driven low first, so each pin's blinking starts from a known low
            // state.
            Client.CmdProcessor.SendGpioOutputTest(0, 0);
            Client.CmdProcessor.SendGpioOutputTest(1, 0);
            Client.CmdProcessor.SendGpioOutputTest(2, 0);
            Client.CmdProcessor.SendGpioOutputTest(3, 0);
            Client.CmdProcessor.SendGpioOutputTest(4, 0);
            Client.CmdProcessor.SendGpioOutputTest(5, 0);

            // Each pin in turn goes high then low three times: 6 pins × 3 cycles × 2 levels × 600
            // ms = 21.6 s.
            for (byte i = 0; i < 6; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int HighOrLow = 1; HighOrLow >= 0; HighOrLow--)
                    {
                        Client.CmdProcessor.SendGpioOutputTest(i, (byte)HighOrLow);
                        Thread.Sleep(SEND_INTERVAL);
                    }
                }
            }

            // Then all six switch together for three high/low cycles, adding 3.6 s. Thread.Sleep
            // blocks whichever thread runs this method for the whole 25.2 s.
            for (int j = 0; j < 3; j++)
            {
                for (int HighOrLow = 1; HighOrLow >= 0; HighOrLow--)
                {
                    Client.CmdProcessor.SendGpioOutputTest(0, (byte)HighOrLow);
                    Client.CmdProcessor.SendGpioOutputTest(1, (byte)HighOrLow);
                    Client.CmdProcessor.SendGpioOutputTest(2, (byte)HighOrLow);
                    Client.CmdProcessor.SendGpioOutputTest(3, (byte)HighOrLow);
                    Client.CmdProcessor.SendGpioOutputTest(4, (byte)HighOrLow);
                    Client.CmdProcessor.SendGpioOutputTest(5, (byte)HighOrLow);
                    Thread.Sleep(SEND_INTERVAL);
                }
            }
        }
    }
}
