/*
 * Shows the RS232 reply at once: status 1 means COM1 passed, and any other value fails.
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
        //载入RS232测试结果
        private void OnRs232TestReply(int status)
        {
            // Re-enters through the stored callback on the UI thread before touching any controls.
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.Rs232TestReplyCallback, new object[] { status });
            }
            else
            {
                // Only exactly 1 counts as OK; 0, 2 and negative values all give Fail.
                bool ok = (status == 1);
                SetBulb(bulbCom1, "COM1", ok);

                EnumTestResult result = ok ? EnumTestResult.OK : EnumTestResult.Fail;
                SetPageImage(2, result);
            }
        }

        //重置页面
        private void ResetRs232Bulb()
        {
            ResetBulb(bulbCom1, "COM1");
        }
    }
}
