/*
 * Handles the GPIO input reply the same way as the DSP one. Six status bits become pass flags for
 * GPIO1 to GPIO6, drawn one per tick, and the tab is set OK only when every input passed.
 */
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using DevExpress.XtraEditors;
using RENRITIA.Utils;
using RENRITIA.DrawLib;

namespace IXRATOR
{
    public partial class FormTest : XtraForm
    {
        //载入GPIO输入测试结果
        private void OnGpioInputTestReply(int status)
        {
            // Moves to the UI thread by invoking the stored callback, which is this method.
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.GpioInputTestReplyCallback, new object[] { status });
            }
            else
            {
                GpioInputOks = new bool[6];
                for (int i = 0; i < 6; i++)
                {
                    // Bit i maps to GPIO(i+1). Status 63 (binary 111111) passes all six; status 62
                    // fails only GPIO1.
                    GpioInputOks[i] = ((((status) >> i) & 1) != 0);
                }
                // Step is shared with the DSP display, so a reply arriving mid-sequence restarts
                // the count at 1.
                IsDisplayingGpioInput = true;
                Step = 1;
                EnableTimer();
            }
        }

        //显示GPIO Input测试结果
        private void DisplayGpioInput()
        {
            if (Step == 1)
                SetBulb(bulbGpio1, "GPIO1", GpioInputOks[0]);
            else if (Step == 2)
                SetBulb(bulbGpio2, "GPIO2", GpioInputOks[1]);
            else if (Step == 3)
                SetBulb(bulbGpio3, "GPIO3", GpioInputOks[2]);
            else if (Step == 4)
                SetBulb(bulbGpio4, "GPIO4", GpioInputOks[3]);
            else if (Step == 5)
                SetBulb(bulbGpio5, "GPIO5", GpioInputOks[4]);
            else
            {
                // Final step: stop the timer, draw GPIO6, then combine all six flags into the tab
                // result.
                DisableTimer();
                SetBulb(bulbGpio6, "GPIO6", GpioInputOks[5]);

                bool pass = true;
                for (int i = 0; i < 6; i++)
                    pass = pass && GpioInputOks[i];
                SetPageImage(3, pass ? EnumTestResult.OK : EnumTestResult.Fail);
            }
            Step++;
        }

        //重置页面
        private void ResetGpioInputBulb()
        {
            ResetBulb(bulbGpio1, "GPIO1");
            ResetBulb(bulbGpio2, "GPIO2");
            ResetBulb(bulbGpio3, "GPIO3");
            ResetBulb(bulbGpio4, "GPIO4");
            ResetBulb(bulbGpio5, "GPIO5");
            ResetBulb(bulbGpio6, "GPIO6");
        }
    }
}
