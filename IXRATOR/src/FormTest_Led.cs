/*
 * Runs the automatic LED sequence. LEDs 1 to 3 (I/O, COM, Status) are first set red, then each
 * blinks green and red three times, then all three blink together.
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
        //自动测试LED
        private void AutoTestLed()
        {
            // Colour 2 is red, so every LED starts red before the sequence.
            Client.CmdProcessor.SendLedTest(1, 2);
            Client.CmdProcessor.SendLedTest(2, 2);
            Client.CmdProcessor.SendLedTest(3, 2);

            // The per-LED phase takes 3 LEDs × 3 cycles × 2 colours × 600 ms = 10.8 s. The joint
            // phase below adds 3.6 s, blocking the calling thread for 14.4 s in total.
            for (byte ioComStatus = 1; ioComStatus <= 3; ioComStatus++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (byte greenOrRed = 1; greenOrRed <= 2; greenOrRed++)
                    {
                        Client.CmdProcessor.SendLedTest(ioComStatus, greenOrRed);
                        Thread.Sleep(SEND_INTERVAL);
                    }
                }
            }

            for (int j = 0; j < 3; j++)
            {
                for (byte greenOrRed = 1; greenOrRed <= 2; greenOrRed++)
                {
                    Client.CmdProcessor.SendLedTest(1, greenOrRed);
                    Client.CmdProcessor.SendLedTest(2, greenOrRed);
                    Client.CmdProcessor.SendLedTest(3, greenOrRed);
                    Thread.Sleep(SEND_INTERVAL);
                }
            }
        }
    }
}
