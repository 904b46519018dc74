/*
 * Shows the USB audio reply immediately. Status 1 marks the device connected and any other value
 * not connected, and the tab at index 5 gets the matching result.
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
        //载入USB声卡测试结果
        private void OnUsbAudioTestReply(int status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.UsbAudioTestReplyCallback, new object[] { status });
            }
            else
            {
                // Writes the caption directly instead of using SetBulb, so the text reads "USB
                // AUDIO Connected." or "USB AUDIO Not Connected." rather than Test OK or Failed.
                bool ok = (status == 1);
                bulbUsbAudio.State = (ok ? BulbState.Green : BulbState.Red);
                bulbUsbAudio.Caption = "USB AUDIO " + (ok ? "Connected." : "Not Connected.");

                EnumTestResult result = ok ? EnumTestResult.OK : EnumTestResult.Fail;
                SetPageImage(5, result);
            }
        }

        //重置页面
        private void ResetUsbAudioBulb()
        {
            // Restores the bare caption, so the bulb looks as the designer left it.
            ResetBulb(bulbUsbAudio, "USB AUDIO");
        }
    }
}
