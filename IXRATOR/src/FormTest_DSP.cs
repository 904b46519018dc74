/*
 * Unpacks the FPGA/DSP reply into six pass flags and reveals them one bulb per timer tick. The tab
 * image is set to OK only if all six passed.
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
        //载入DSP测试结果
        private void OnDspFpgaTestReply(int status)
        {
            // A reply may arrive on another thread. In that case the call is re-posted to the UI
            // thread through the registered callback, which is this same method, so the else
            // branch runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.DspFpgaTestReplyCallback, new object[] { status });
            }
            else
            {
                DspOKs = new bool[6];
                for (int i = 0; i < 6; i++)
                {
                    // Bit i of status is item i: bit 0 is FPGA, bit 1 is PP-DSP, and bits 2 to 5
                    // are AEC-DSP1 to AEC-DSP4. For example, status 47 (binary 101111) passes
                    // every item except AEC-DSP3.
                    DspOKs[i] = ((((status) >> i) & 1) != 0);
                }
                IsDisplayingDsp = true;
                Step = 1;
                EnableTimer();
            }
        }

        //显示FPGA/DSP测试结果
        private void DisplayDsp()
        {
            if (Step == 1)
                SetBulb(bulbFpga, "FPGA", DspOKs[0]);
            else if (Step == 2)
                SetBulb(bulbPpDsp, "PP-DSP", DspOKs[1]);
            else if (Step == 3)
                SetBulb(bulbAecDsp1, "AEC-DSP1", DspOKs[2]);
            else if (Step == 4)
                SetBulb(bulbAecDsp2, "AEC-DSP2", DspOKs[3]);
            else if (Step == 5)
                SetBulb(bulbAecDsp3, "AEC-DSP3", DspOKs[4]);
            else
            {
                // Step 6 lights the last bulb and stops the timer. The tab is OK only when all six
                // flags are true, so the example above gives Fail.
                DisableTimer();
                SetBulb(bulbAecDsp4, "AEC-DSP4", DspOKs[5]);

                bool pass = true;
                for (int i = 0; i < 6; i++)
                    pass = pass && DspOKs[i];
                SetPageImage(0, pass ? EnumTestResult.OK : EnumTestResult.Fail);
                
            }
            Step++;
        }

        //重置页面
        private void ResetDspFpgaBulb()
        {
            ResetBulb(bulbFpga, "FPGA");
            ResetBulb(bulbPpDsp, "PP-DSP");
            ResetBulb(bulbAecDsp1, "AEC-DSP1");
            ResetBulb(bulbAecDsp2, "AEC-DSP2");
            ResetBulb(bulbAecDsp3, "AEC-DSP3");
            ResetBulb(bulbAecDsp4, "AEC-DSP4");
        }
    }
}
