/*
 * Drives a factory test screen for a connected device. Each tab's button checks the connection
 * held in Client and sends one test command through Client.CmdProcessor. Replies come back through
 * callbacks that are registered on load and cleared on closing. FPGA/DSP and GPIO input replies
 * are unpacked into per-item flags and revealed one bulb per timer tick, sharing the Step counter
 * and the IsDisplaying flags. RS232 and USB audio replies update their bulb at once. LED and GPIO
 * output checks are visual: buttons send single states, auto tests run a blinking sequence inside
 * a dialog, and the operator's verdict sets the check box and the tab image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using DevExpress.XtraEditors;
using RENRITIA.Utils;
using RENRITIA.DrawLib;

namespace IXRATOR
{
    public partial class FormTest : XtraForm
    {
        //发数据间隔
        public const int SEND_INTERVAL = 600;
        //数据处理间隔
        public const int DISPLAY_INTERVAL = 10;

        //客户端
        public CClient Client;

        //显示状态
        private bool IsDisplayingDsp;
        /// <summary>
        /// Set by the matching reply handler and read by timer_Tick to pick which sequence to draw.
        /// When both this and IsDisplayingDsp are true, the DSP sequence is drawn because
        /// timer_Tick tests it first. The DSP and GPIO input test buttons clear both flags, so a
        /// running sequence stops at its next tick.
        /// </summary>
        private bool IsDisplayingGpioInput;
        /// <summary>
        /// Shared by DisplayDsp and DisplayGpioInput. A reply handler sets it to 1, and each tick
        /// draws bulb number Step and then increments it. Step 6, or any higher value, draws the
        /// last bulb, stops the timer and sets the tab result.
        /// </summary>
        private int Step;

        //测试结果数据
        private bool[] DspOKs;
        /// <summary>
        /// Per-item results unpacked from a reply's status bits, with index 0 holding bit 0. Like
        /// DspOKs, it is replaced by a fresh six-element array on every reply, so a display never
        /// reads results left over from an earlier run.
        /// </summary>
        private bool[] GpioInputOks;

        //测试结果
        enum EnumTestResult
        {
            /// <summary>
            /// On a tab header, Unknown shows the question image, OK the apply image and Fail the
            /// delete image; see SetPageImage.
            /// </summary>
            Unknown,
            OK,
            Fail,
        }

        //构造
        public FormTest()
        {
            // The designer sets the timer to 1000 ms. This line overrides it with
            // DISPLAY_INTERVAL, so result bulbs are revealed about every 10 ms rather than once a
            // second.
            InitializeComponent();
            timer.Interval = DISPLAY_INTERVAL;
        }

        //载入
        private void FormTest_Load(object sender, EventArgs e)
        {
            // Client must already be assigned when the form loads, because these lines dereference
            // it. When a reply arrives off the UI thread, each handler re-invokes itself through
            // these same properties, so they must point at this form's handlers.
            Client.CmdProcessor.DspFpgaTestReplyCallback = OnDspFpgaTestReply;
            Client.CmdProcessor.Rs232TestReplyCallback = OnRs232TestReply;
            Client.CmdProcessor.GpioInputTestReplyCallback = OnGpioInputTestReply;
            Client.CmdProcessor.UsbAudioTestReplyCallback = OnUsbAudioTestReply;
        }

        //退出
        private void FormTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the callbacks on closing means the processor no longer holds references to
            // this form's handlers.
            Client.CmdProcessor.DspFpgaTestReplyCallback = null;
            Client.CmdProcessor.Rs232TestReplyCallback = null;
            Client.CmdProcessor.GpioInputTestReplyCallback = null;
            Client.CmdProcessor.UsbAudioTestReplyCallback = null;
        }

        //设置图片
        private void SetPageImage(int pageIndex, EnumTestResult result)
        {
            DevExpress.XtraTab.XtraTabPage page;
            // Maps tab positions 0 to 4 in the order DSP, LED, RS232, GPIO input, GPIO output. Any
            // other value, such as 5 or -1, falls through to the USB audio tab.
            switch (pageIndex)
            {
                case 0: page = pageDSP; break;
                case 1: page = pageLed; break;
                case 2: page = pageRs232; break;
                case 3: page = pageGpioInput; break;
                case 4: page = pageGpioOutput; break;
                default: page = pageUsbAudio; break;
            }

            // Any value other than OK or Fail, including Unknown, restores the question image that
            // the designer assigns at start.
            if (result == EnumTestResult.OK)
                page.Image = IXRATOR.Properties.Resources.apply_32x32;
            else if (result == EnumTestResult.Fail)
                page.Image = IXRATOR.Properties.Resources.delete_32x32;
            else
                page.Image = IXRATOR.Properties.Resources.question_32x32;
        }

        //设置灯
        private void SetBulb(ControlBulb bulb, string caption, bool ok)
        {
            // Turns the bulb green or red and rewrites its caption. For example, caption "FPGA"
            // with ok false becomes "FPGA Test Failed.". ResetBulb restores the plain caption.
            bulb.State = (ok ? BulbState.Green : BulbState.Red);
            bulb.Caption = caption + " Test " + (ok ? "OK." : "Failed.");
        }

        //重置灯
        private void ResetBulb(ControlBulb bulb, string caption)
        {
            // The Off state and the bare caption match the designer's initial look, so a reset
            // bulb looks the same as one never tested.
            bulb.State = BulbState.Off;
            bulb.Caption = caption;
        }



        #region FPGA/DSP测试

        //开始测试FPGA/DSP
        private void btnTestDspFpga_Click(object sender, EventArgs e)
        {
            // Clearing both display flags makes timer_Tick stop the timer on its next tick if an
            // earlier DSP or GPIO input sequence is still being drawn.
            IsDisplayingDsp = false;
            IsDisplayingGpioInput = false;
            // The tab image and bulbs are reset before the connection check, so even a refused
            // test leaves the page showing an unknown result.
            SetPageImage(0, EnumTestResult.Unknown);
            ResetDspFpgaBulb();
            if (Client.TcpProcessor.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                // This only sends the request; the results arrive later through
                // OnDspFpgaTestReply.
                Client.CmdProcessor.SendDspFpgaTest();
            }
        }

        #endregion



        #region 串口测试

        //开始测试RS232
        private void btnTestRs232_Click(object sender, EventArgs e)
        {
            // This handler leaves the display flags alone, since the RS232 reply is drawn at once
            // rather than through the timer.
            SetPageImage(2, EnumTestResult.Unknown);
            ResetRs232Bulb();
            if (Client.TcpProcessor.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                // The outcome arrives in OnRs232TestReply.
                Client.CmdProcessor.SendRs232Test();
            }
        }

        #endregion



        #region GPIO输入测试

        //开始测试GPIO Input
        private void btnTestGpioInput_Click(object sender, EventArgs e)
        {
            // Clears both flags for the same reason as the DSP button: an unfinished timed
            // sequence stops at its next tick.
            IsDisplayingDsp = false;
            IsDisplayingGpioInput = false;
            SetPageImage(3, EnumTestResult.Unknown);
            ResetGpioInputBulb();
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                // Results arrive in OnGpioInputTestReply, which restarts the timer.
                Client.CmdProcessor.SendGpioInputTest();
            }
        }
        #endregion



        #region LED测试

        #region 手动测试

        //测试IO_LED绿灯
        private void btnIoLedGreen_Click(object sender, EventArgs e)
        {
            // The manual LED buttons call SendLedTest(led, colour), where led 1 is I/O, 2 is COM
            // and 3 is Status, and colour 1 is green and 2 is red, matching each wired button.
            // They only light the LED and record no result, leaving the verdict to the check box.
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendLedTest(1, 1);
            }
        }

        //测试IO_LED红灯
        private void btnIoLedRed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendLedTest(1, 2);
            }
        }

        //测试COM_LED绿灯
        private void btnComLedGreen_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendLedTest(2, 1);
            }
        }

        //测试COM_LED红灯
        private void btnComLedRed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendLedTest(2, 2);
            }
        }

        //测试STATUS_LED绿灯
        private void btnStatusLedGreen_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendLedTest(3, 1);
            }
        }

        //测试STATUS_LED红灯
        private void btnStatusLedRed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendLedTest(3, 2);
            }
        }

        //测试LED确认
        private void checkTestLedOK_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking records Fail, not Unknown. Every path in this form that touches tab 1
            // sets OK or Fail, so once the box is used that tab never shows the question image
            // again.
            EnumTestResult result = checkTestLedOK.Checked ? EnumTestResult.OK : EnumTestResult.Fail;
            SetPageImage(1, result);
        }

        #endregion

        #endregion



        #region GPIO输出测试

        #region 手动测试

        /// <summary>
        /// Same rule as the LED box: checked gives OK and unchecked gives Fail on the GPIO output
        /// tab.
        /// </summary>
        private void checkTestGpioOutputOK_CheckedChanged(object sender, EventArgs e)
        {
            EnumTestResult result = checkTestGpioOutputOK.Checked ? EnumTestResult.OK : EnumTestResult.Fail;
            SetPageImage(4, result);
        }
        /// <summary>
        /// The GPIO output buttons call SendGpioOutputTest(pin, level), where pin 0 to 5 is GPIO1
        /// to GPIO6 and level 1 is High, 0 is Low. Like the LED buttons, they record no result.
        /// </summary>
        private void btnGpio1High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(0, 1);
            }
        }

        private void btnGpio1Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(0, 0);
            }
        }

        private void btnGpio2High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(1, 1);
            }
        }

        private void btnGpio2Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(1, 0);
            }
        }

        private void btnGpio3High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(2, 1);
            }
        }

        private void btnGpio3Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(2, 0);
            }
        }

        private void btnGpio4High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(3, 1);
            }
        }

        private void btnGpio4Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(3, 0);
            }
        }

        private void btnGpio5High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(4, 1);
            }
        }

        private void btnGpio5Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(4, 0);
            }
        }

        private void btnGpio6High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(5, 1);
            }
        }

        private void btnGpio6Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                Client.CmdProcessor.SendGpioOutputTest(5, 0);
            }
        }

        #endregion

        #region 自动测试

        /// <summary>
        /// The dialog receives Client and AutoTestLed as its RunTest delegate and is shown modally.
        /// A Yes result means the operator confirmed the LEDs. Any other result, including closing
        /// the dialog, is recorded as Fail.
        /// </summary>
        private void btnAutoTestLed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                FormTestLED frm = new FormTestLED();
                frm.Client = Client;
                frm.RunTest = AutoTestLed;
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    SetPageImage(1, EnumTestResult.OK);
                    // Setting Checked also raises checkTestLedOK_CheckedChanged when the value
                    // changes. That handler sets the same image again, so the two paths stay
                    // consistent.
                    checkTestLedOK.Checked = true;
                }
                else
                {
                    SetPageImage(1, EnumTestResult.Fail);
                    checkTestLedOK.Checked = false;
                }
            }
        }

        /// <summary>
        /// Mirrors the LED auto test using FormTestGpioOutput and AutoTestGpioOutput, and records
        /// the result on tab 4 and its check box.
        /// </summary>
        private void btnAutoTestGpioOutput_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                FormTestGpioOutput frm = new FormTestGpioOutput();
                frm.Client = Client;
                frm.RunTest = AutoTestGpioOutput;
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    SetPageImage(4, EnumTestResult.OK);
                    checkTestGpioOutputOK.Checked = true;
                }
                else
                {
                    SetPageImage(4, EnumTestResult.Fail);
                    checkTestGpioOutputOK.Checked = false;
                }
            }
        }

        #endregion

        #endregion



        #region USB声卡测试

        //开始USB声卡
        private void btnTestUsbAudio_Click(object sender, EventArgs e)
        {
            // Tab index 5 reaches the USB audio page through the default branch of SetPageImage.
            SetPageImage(5, EnumTestResult.Unknown);
            ResetUsbAudioBulb();
            if (Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            }
            else
            {
                // The answer comes back through OnUsbAudioTestReply.
                Client.CmdProcessor.SendUsbAudioTest();
            }
        }

        #endregion

        #region 计时器

        //启用计数器
        private void EnableTimer()
        {
            // The ticks run at the current interval, which is DISPLAY_INTERVAL after construction.
            timer.Enabled = true;
        }

        //禁用计数器
        private void DisableTimer()
        {
            timer.Enabled = false;
        }

        //计数
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick draws one step of whichever sequence is active, DSP first. When neither
            // flag is set, the timer switches itself off; this is how clearing the flags from a
            // button stops a running display.
            if (IsDisplayingDsp)
                DisplayDsp();
            else if (IsDisplayingGpioInput)
                DisplayGpioInput();
            else
                DisableTimer();
        }
        #endregion
    }
}
