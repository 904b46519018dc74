/*
 * Runs a factory test form with six tab pages, each testing one part of a connected device through
 * Client. Button handlers check the link and send a test command through Client.CmdSender; replies
 * arrive through callbacks that Load registers on Client.CmdHandler and FormClosing clears. Each
 * reply is marshalled onto the UI thread and then either painted at once (RS232, USB audio) or
 * stored and revealed one bulb per timer tick (DSP/FPGA, GPIO input), with both sequences sharing
 * the _Step counter. The LED and GPIO output pages open a modal dialog that runs a blocking
 * command sequence and reports pass or fail through its dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Threading;
using RENRITIA.Upgrade.JALLAZO;

namespace RENRITIA.JALLAZO
{
    public partial class FormTest : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Pause in milliseconds after each command or batch of commands in the auto tests, so each
        /// LED or GPIO state stays visible before the next change.
        /// </summary>
        public const int SEND_INTERVAL = 600;
        /// <summary>
        /// Timer interval in milliseconds for revealing results bulb by bulb; the constructor
        /// applies it over the interval set in the designer.
        /// </summary>
        public const int DISPLAY_INTERVAL = 10;

        /// <summary>
        /// Result shown as the image on a tab page header: Unknown shows the question icon, OK the
        /// apply icon, Fail the delete icon.
        /// </summary>
        private enum EnumTestResult
        {
            Unknown,
            OK,
            Fail,
        }

        /// <summary>
        /// Connection to the device under test; it must be assigned before the form loads, because
        /// Load reads Client.CmdHandler right away.
        /// </summary>
        public CClient Client;

        /// <summary>
        /// Choose which staged display timer_Tick advances; when both are false, the next tick
        /// stops the timer.
        /// </summary>
        bool IsDisplayingDsp = false;
        bool IsDisplayingGpioInput = false;
        /// <summary>
        /// Current position in whichever staged display is running; the reply handlers reset it to
        /// 1, and each tick moves it forward by one.
        /// </summary>
        int _Step = 0;

        public FormTest()
        {
            InitializeComponent();
            // Overrides the designer interval, so a ten-step DSP display finishes in about 100 ms
            // of ticks.
            timer.Interval = DISPLAY_INTERVAL;
        }

        private void FormTest_Load(object sender, EventArgs e)
        {
            // Hooks this form's reply handlers into the command handler; until this runs, replies
            // to the commands sent here do not reach the form.
            Client.CmdHandler.DspFpgaTestReplyCallback = OnDspFpgaTestReply;
            Client.CmdHandler.Rs232TestReplyCallback = OnRs232TestReply;
            Client.CmdHandler.GpioInputTestReplyCallback = OnGpioInputTestReply;
            Client.CmdHandler.UsbAudioTestReplyCallback = OnUsbAudioTestReply;
        }

        private void FormTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the handlers so replies that come after the form closes do not touch its
            // disposed controls.
            Client.CmdHandler.DspFpgaTestReplyCallback = null;
            Client.CmdHandler.Rs232TestReplyCallback = null;
            Client.CmdHandler.GpioInputTestReplyCallback = null;
            Client.CmdHandler.UsbAudioTestReplyCallback = null;
        }

        /// <summary>
        /// Maps a tab index to its page in tab order (0 DSP, 1 LED, 2 RS232, 3 GPIO input, 4 GPIO
        /// output, 5 USB audio); any other index falls through to the USB audio page.
        /// </summary>
        private void SetPageImage(int pageIndex, EnumTestResult result)
        {
            XtraTabPage page;
            switch (pageIndex)
            {
                case 0:
                    page = this.pageDSP;
                    break;
                case 1:
                    page = this.pageLed;
                    break;
                case 2:
                    page = this.pageRs232;
                    break;
                case 3:
                    page = this.pageGpioInput;
                    break;
                case 4:
                    page = this.pageGpioOutput;
                    break;
                case 5:
                    page = this.pageUsbAudio;
                    break;
                default:
                    page = this.pageUsbAudio;
                    break;
            }

            if (result == EnumTestResult.OK)
                page.Image = RENRITIA.JALLAZO.Properties.Resources.apply_32x32;
            else if (result == EnumTestResult.Fail)
                page.Image = RENRITIA.JALLAZO.Properties.Resources.delete_32x32;
            else
                page.Image = RENRITIA.JALLAZO.Properties.Resources.question_32x32;
        }

        /// <summary>
        /// Colours the bulb green or red and adds the outcome to the caption; for example caption
        /// "FPGA" with ok false gives "FPGA Test Failed.".
        /// </summary>
        private void SetBulb(RENRITIA.DrawLib.GraphControls.ControlBulb bulb, string caption, bool ok)
        {
            bulb.State = ok ? RENRITIA.DrawLib.GraphControls.BulbState.Green : RENRITIA.DrawLib.GraphControls.BulbState.Red;
            bulb.Caption = caption + " Test " + (ok ? "OK." : "Failed.");
        }

        /// <summary>
        /// Puts the bulb back to its neutral state with its plain caption, ready for a new run.
        /// </summary>
        private void ResetBulb(RENRITIA.DrawLib.GraphControls.ControlBulb bulb, string caption)
        {
            bulb.State = RENRITIA.DrawLib.GraphControls.BulbState.None;
            bulb.Caption = caption;
        }

        /// <summary>
        /// Clearing both display flags stops any staged display already running: the next tick
        /// finds both flags false and disables the timer before the new reply starts a fresh
        /// sequence.
        /// </summary>
        private void btnTestDspFpga_Click(object sender, EventArgs e)
        {
            this.IsDisplayingDsp = false;
            this.IsDisplayingGpioInput = false;

            SetPageImage(0, EnumTestResult.Unknown);

            ResetDspFpgaBulb();

            // This handler checks Client.TcpProcessor.TcpClosed, while the other handlers check
            // Client.TcpClosed.
            if (Client.TcpProcessor.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendDspFpgaTest();
        }

        /// <summary>
        /// Marks the RS232 page as not yet known and resets its bulb before the request, so a stale
        /// result is not left showing while the reply is pending.
        /// </summary>
        private void btnTestRs232_Click(object sender, EventArgs e)
        {
            SetPageImage(2, EnumTestResult.Unknown);

            ResetRs232Bulb();

            if (Client.TcpProcessor.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendRs232Test();
        }

        /// <summary>
        /// Same reset pattern as the DSP test: cancel any staged display, mark the page unknown,
        /// then send the request only if the link is open.
        /// </summary>
        private void btnTestGpioInput_Click(object sender, EventArgs e)
        {
            this.IsDisplayingDsp = false;
            this.IsDisplayingGpioInput = false;

            SetPageImage(3, EnumTestResult.Unknown);

            ResetGpioInputBulb();

            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioInputTest();
        }

        /// <summary>
        /// LED commands take an LED number and a colour code; these buttons send LED 1 for I/O and
        /// LED 2 for COM, with code 1 on Green and code 2 on Red.
        /// </summary>
        private void btnIoLedGreen_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendLedTest(1, 1);
        }

        private void btnIoLedRed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendLedTest(1, 2);
        }

        private void btnComLedGreen_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendLedTest(2, 1);
        }

        private void btnComLedRed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendLedTest(2, 2);
        }

        /// <summary>
        /// Sends LED number 3 with colour code 1.
        /// </summary>
        private void btnStatusLedGreen_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendLedTest(3, 1);
        }

        /// <summary>
        /// Sends LED number 3 with colour code 2.
        /// </summary>
        private void btnStatusLedRed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendLedTest(3, 2);
        }

        /// <summary>
        /// A manual check marks the LED page OK; unchecking marks it Fail rather than Unknown.
        /// </summary>
        private void checkTestLedOK_CheckedChanged(object sender, EventArgs e)
        {
            EnumTestResult result = this.checkTestLedOK.Checked ? EnumTestResult.OK : EnumTestResult.Fail;
            SetPageImage(1, result);
        }

        /// <summary>
        /// Same manual pass or fail rule as the LED check box, applied to the GPIO output page.
        /// </summary>
        private void checkTestGpioOutputOK_CheckedChanged(object sender, EventArgs e)
        {
            EnumTestResult result = this.checkTestGpioOutputOK.Checked ? EnumTestResult.OK : EnumTestResult.Fail;
            SetPageImage(4, result);
        }

        /// <summary>
        /// GPIO output commands take a zero-based pin index and a level, so GPIO1 is index 0 and 1
        /// means high, 0 means low; the other eleven handlers follow this pattern up to GPIO6
        /// (index 5).
        /// </summary>
        private void btnGpio1High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(0, 1);
        }

        private void btnGpio1Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(0, 0);
        }

        private void btnGpio2High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(1, 1);
        }

        private void btnGpio2Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(1, 0);
        }

        private void btnGpio3High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(2, 1);
        }

        private void btnGpio3Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(2, 0);
        }

        private void btnGpio4High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(3, 1);
        }

        private void btnGpio4Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(3, 0);
        }

        private void btnGpio5High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(4, 1);
        }

        private void btnGpio5Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(4, 0);
        }

        private void btnGpio6High_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(5, 1);
        }

        private void btnGpio6Low_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendGpioOutputTest(5, 0);
        }

        /// <summary>
        /// Opens the LED dialog with AutoTestLed as its test routine; the dialog returning Yes
        /// counts as a pass, and any other result, including closing it, counts as a fail.
        /// </summary>
        private void btnAutoTestLed_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
            {
                FormTestLED f = new FormTestLED();
                f.Client = Client;
                f.RunTest = AutoTestLed;
                DialogResult result = f.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    SetPageImage(1, EnumTestResult.OK);
                    // Setting Checked also raises checkTestLedOK_CheckedChanged, which sets the
                    // same page image again.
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
        /// Same flow as the LED auto test, using the GPIO output dialog and check box.
        /// </summary>
        private void btnAutoTestGpioOutput_Click(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
            {
                FormTestGpioOutput f = new FormTestGpioOutput();
                f.Client = Client;
                f.RunTest = AutoTestGpioOutput;
                DialogResult result = f.ShowDialog();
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

        /// <summary>
        /// Resets the USB audio page and bulb, then sends the request when the link is open; the
        /// result arrives in OnUsbAudioTestReply.
        /// </summary>
        private void btnTestUsbAudio_Click(object sender, EventArgs e)
        {
            SetPageImage(5, EnumTestResult.Unknown);

            ResetUsbAudioBulb();

            if (Client.TcpClosed)
                CMsgBox.MsgBoxErr("Device is disconnected.");
            else
                Client.CmdSender.SendUsbAudioTest();
        }

        #region Display Process

        private void EnableTimer()
        {
            this.timer.Enabled = true;
        }

        private void DisableTimer()
        {
            this.timer.Enabled = false;
        }

        /// <summary>
        /// DSP display takes priority if both flags are set; when neither is set, the timer
        /// switches itself off.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (IsDisplayingDsp)
                DisplayDsp();
            else if (IsDisplayingGpioInput)
                DisplayGpioInput();
            else
                DisableTimer();
        }

        #endregion

        #region DSP/FPGA

        /// <summary>
        /// Latest DSP/FPGA reply, kept so DisplayDsp can reveal it across several ticks.
        /// </summary>
        bool _statusFPGA;
        bool[] _statusPP;
        bool[] _statusDsp;
        bool _statusSdCard;
        /// <summary>
        /// Reply callback, which may run off the UI thread; in that case it re-invokes the delegate
        /// stored in CmdHandler (this same method, set in Load) on the UI thread, which then takes
        /// the else branch.
        /// </summary>
        private void OnDspFpgaTestReply(bool statusFPGA, bool[] statusPP, bool[] statusDsp, bool statusSdCard)
        {
            if (this.InvokeRequired)
                this.Invoke(Client.CmdHandler.DspFpgaTestReplyCallback, new object[] { statusFPGA, statusPP, statusDsp, statusSdCard });
            else
                UpdateDspReply(statusFPGA, statusPP, statusDsp, statusSdCard);
        }

        /// <summary>
        /// Stores the reply and starts the staged display at step 1; the bulbs change only on later
        /// timer ticks, not here.
        /// </summary>
        private void UpdateDspReply(bool statusFPGA, bool[] statusPP, bool[] statusDsp, bool statusSdCard)
        {
            _statusFPGA = statusFPGA;
            _statusPP = statusPP;
            _statusDsp = statusDsp;
            _statusSdCard = statusSdCard;

            this.IsDisplayingDsp = true;
            _Step = 1;
            EnableTimer();
        }

        /// <summary>
        /// Each tick sets one bulb, in order: FPGA, PP-DSP 1 and 2, then AEC-DSP 1 to 6 (steps 1 to
        /// 9). At step 10 it stops the timer, sets the SD card bulb and sets the page image. It
        /// needs _statusPP to have at least 2 entries and _statusDsp at least 6.
        /// </summary>
        private void DisplayDsp()
        {
            if (_Step == 1)
                SetBulb(bulbFpga, "FPGA", _statusFPGA);
            else if (_Step == 2)
                SetBulb(bulbPpDsp, "PP-DSP1", _statusPP[0]);
            else if (_Step == 3)
                SetBulb(bulbPpDsp2, "PP-DSP2", _statusPP[1]);
            else if (_Step == 4)
                SetBulb(bulbAecDsp1, "AEC-DSP1", _statusDsp[0]);
            else if (_Step == 5)
                SetBulb(bulbAecDsp2, "AEC-DSP2", _statusDsp[1]);
            else if (_Step == 6)
                SetBulb(bulbAecDsp3, "AEC-DSP3", _statusDsp[2]);
            else if (_Step == 7)
                SetBulb(bulbAecDsp4, "AEC-DSP4", _statusDsp[3]);
            else if (_Step == 8)
                SetBulb(bulbAecDsp5, "AEC-DSP5", _statusDsp[4]);
            else if (_Step == 9)
                SetBulb(bulbAecDsp6, "AEC-DSP6", _statusDsp[5]);
            else
            {
                // The timer stops before the final bulb is set, so later ticks do not run this
                // branch again; _Step still moves on to 11 below.
                DisableTimer();
                SetBulb(bulbSdCard, "SD Card", _statusSdCard);

                // The overall result is the AND of all ten checks, so one failure (for example
                // _statusDsp[3] false) marks the whole page Fail.
                bool testOK = _statusFPGA;
                for (int i = 0; i < 2; i++)
                    testOK = testOK && _statusPP[i];
                for (int i = 0; i < 6; i++)
                    testOK = testOK && _statusDsp[i];
                testOK = testOK && _statusSdCard;
                SetPageImage(0, testOK ? EnumTestResult.OK : EnumTestResult.Fail);
            }
            _Step++;
        }

        /// <summary>
        /// Restores the neutral captions shown before a run; during a run the PP-DSP bulb is
        /// captioned "PP-DSP1".
        /// </summary>
        private void ResetDspFpgaBulb()
        {
            ResetBulb(bulbFpga, "FPGA");
            ResetBulb(bulbPpDsp, "PP-DSP");
            ResetBulb(bulbPpDsp2, "PP-DSP2");
            ResetBulb(bulbAecDsp1, "AEC-DSP1");
            ResetBulb(bulbAecDsp2, "AEC-DSP2");
            ResetBulb(bulbAecDsp3, "AEC-DSP3");
            ResetBulb(bulbAecDsp4, "AEC-DSP4");
            ResetBulb(bulbAecDsp5, "AEC-DSP5");
            ResetBulb(bulbAecDsp6, "AEC-DSP6");
        }

        #endregion

        #region GPIO Input

        /// <summary>
        /// Pass flags for GPIO1 to GPIO6, decoded from the reply's bit mask.
        /// </summary>
        bool[] GpioInputOks;
        /// <summary>
        /// Same thread-marshalling pattern as the DSP reply; on the UI thread it decodes the mask
        /// and starts the staged display.
        /// </summary>
        private void OnGpioInputTestReply(int status)
        {
            if (this.InvokeRequired)
                this.Invoke(Client.CmdHandler.GpioInputTestReplyCallback, new object[] { status });
            else
            {
                GpioInputOks = new bool[6];
                for (int i = 0; i < 6; i++)
                {
                    // Bit i of status gives GPIO i+1; for example status 0x2F (binary 101111)
                    // passes every pin except GPIO5, and bits above bit 5 are ignored.
                    GpioInputOks[i] = (status >> i & 0x0001) != 0;
                }

                this.IsDisplayingGpioInput = true;
                _Step = 1;
                EnableTimer();
            }
        }

        /// <summary>
        /// Shows GPIO1 to GPIO5 on steps 1 to 5, then on step 6 stops the timer, shows GPIO6 and
        /// marks the page OK only if all six pins passed.
        /// </summary>
        private void DisplayGpioInput()
        {
            if (_Step == 1)
                SetBulb(bulbGpio1, "GPIO1", GpioInputOks[0]);
            else if (_Step == 2)
                SetBulb(bulbGpio2, "GPIO2", GpioInputOks[1]);
            else if (_Step == 3)
                SetBulb(bulbGpio3, "GPIO3", GpioInputOks[2]);
            else if (_Step == 4)
                SetBulb(bulbGpio4, "GPIO4", GpioInputOks[3]);
            else if (_Step == 5)
                SetBulb(bulbGpio5, "GPIO5", GpioInputOks[4]);
            else
            {
                DisableTimer();
                SetBulb(bulbGpio6, "GPIO6", GpioInputOks[5]);

                bool testOK = true;
                for (int i = 0; i < 6; i++)
                    testOK = testOK && GpioInputOks[i];

                SetPageImage(3, testOK ? EnumTestResult.OK : EnumTestResult.Fail);
            }
            _Step++;
        }

        /// <summary>
        /// Restores every GPIO input bulb to its plain caption and neutral state.
        /// </summary>
        private void ResetGpioInputBulb()
        {
            ResetBulb(bulbGpio1, "GPIO1");
            ResetBulb(bulbGpio2, "GPIO2");
            ResetBulb(bulbGpio3, "GPIO3");
            ResetBulb(bulbGpio4, "GPIO4");
            ResetBulb(bulbGpio5, "GPIO5");
            ResetBulb(bulbGpio6, "GPIO6");
        }

        #endregion

        #region GPIO Output

        /// <summary>
        /// Blocking test routine handed to the GPIO output dialog. It first drives all six outputs
        /// low, then toggles each output high and low three times, then toggles all six together
        /// three times. With 600 ms pauses that is 36 plus 6 sleeps, about 25.2 s in total, during
        /// which the calling thread is blocked.
        /// </summary>
        private void AutoTestGpioOutput()
        {
            Client.CmdSender.SendGpioOutputTest(0, 0);
            Client.CmdSender.SendGpioOutputTest(1, 0);
            Client.CmdSender.SendGpioOutputTest(2, 0);
            Client.CmdSender.SendGpioOutputTest(3, 0);
            Client.CmdSender.SendGpioOutputTest(4, 0);
            Client.CmdSender.SendGpioOutputTest(5, 0);

            int i;
            for (byte gpioNumber = 0; gpioNumber < 6; gpioNumber++)
            {
                i = 3;
                // Post-decrement runs the body for i = 3, 2 and 1, giving exactly three
                // high-then-low cycles.
                while (i-- > 0)
                    for (int level = 1; level >= 0; level--)
                    {
                        Client.CmdSender.SendGpioOutputTest(gpioNumber, (byte)level);
                        Thread.Sleep(SEND_INTERVAL);
                    }
            }
            
            // The counter is reused for the group phase, where all six outputs change together
            // before each single pause.
            i = 3;
            while (i-- > 0)
                for (int level = 1; level >= 0; level--)
                {
                    Client.CmdSender.SendGpioOutputTest(0, (byte)level);
                    Client.CmdSender.SendGpioOutputTest(1, (byte)level);
                    Client.CmdSender.SendGpioOutputTest(2, (byte)level);
                    Client.CmdSender.SendGpioOutputTest(3, (byte)level);
                    Client.CmdSender.SendGpioOutputTest(4, (byte)level);
                    Client.CmdSender.SendGpioOutputTest(5, (byte)level);
                    Thread.Sleep(SEND_INTERVAL);
                }
        }

        #endregion
        #region LED

        /// <summary>
        /// Blocking test routine handed to the LED dialog: per-LED blinking, then both LEDs
        /// blinking together.
        /// </summary>
        private void AutoTestLed()
        {
            LightenOneByOne();
            LightenAll();
        }

        /// <summary>
        /// Sets both LEDs to colour code 2, then alternates each LED three times between code 1 and
        /// code 2 with a pause after each change. That is 12 pauses, about 7.2 s.
        /// </summary>
        private void LightenOneByOne()
        {
            LightenOneGreen(1);
            LightenOneGreen(2);
            for (int i = 1; i <= 2; i++)
                for (int j = 0; j < 3; j++)
                {
                    LightenOneRed(i);
                    System.Threading.Thread.Sleep(SEND_INTERVAL);
                    LightenOneGreen(i);
                    System.Threading.Thread.Sleep(SEND_INTERVAL);
                }
        }

        /// <summary>
        /// Switches both LEDs to code 1 and then back to code 2, three times, with a pause after
        /// each change: 6 pauses, about 3.6 s.
        /// </summary>
        private void LightenAll()
        {
            for (int i = 0; i < 3; i++)
            {
                LightenOneRed(1);
                LightenOneRed(2);
                System.Threading.Thread.Sleep(SEND_INTERVAL);
                LightenOneGreen(1);
                LightenOneGreen(2);
                System.Threading.Thread.Sleep(SEND_INTERVAL);
            }
        }

        /// <summary>
        /// Sends colour code 1 to the given LED number.
        /// </summary>
        private void LightenOneRed(int ledNumber)
        {
            Client.CmdSender.SendLedTest((byte)ledNumber, 1);
        }

        /// <summary>
        /// Sends colour code 2 to the given LED number.
        /// </summary>
        private void LightenOneGreen(int ledNumber)
        {
            Client.CmdSender.SendLedTest((byte)ledNumber, 2);
        }

        #endregion
        #region RS232

        /// <summary>
        /// Treats a status of exactly 1 as a pass and any other value as a fail, then updates the
        /// COM1 bulb and the RS232 page image together.
        /// </summary>
        private void OnRs232TestReply(int status)
        {
            if (this.InvokeRequired)
                this.Invoke(Client.CmdHandler.Rs232TestReplyCallback, new object[] { status });
            else
            {
                bool ok = status == 1;
                SetBulb(bulbCom1, "COM1", ok);

                EnumTestResult result = ok ? EnumTestResult.OK : EnumTestResult.Fail;
                SetPageImage(2, result);
            }
        }

        private void ResetRs232Bulb()
        {
            ResetBulb(bulbCom1, "COM1");
        }

        #endregion

        #region USB Audio

        /// <summary>
        /// A status of 1 means the USB audio device is connected and the test passes. This page
        /// writes its own caption instead of using SetBulb, so the text reads "Connected." or "Not
        /// Connected." rather than "Test OK.".
        /// </summary>
        private void OnUsbAudioTestReply(int status)
        {
            if (this.InvokeRequired)
                this.Invoke(Client.CmdHandler.UsbAudioTestReplyCallback, new object[] { status });
            else
            {
                bool connected = status == 1;
                bulbUsbAudio.State = connected ? RENRITIA.DrawLib.GraphControls.BulbState.Green : RENRITIA.DrawLib.GraphControls.BulbState.Red;
                bulbUsbAudio.Caption = "USB AUDIO " + (connected ? "Connected." : "Not Connected.");
                EnumTestResult result = connected ? EnumTestResult.OK : EnumTestResult.Fail;
                SetPageImage(5, result);
            }
        }

        /// <summary>
        /// Restores the USB audio bulb to its plain caption and neutral state.
        /// </summary>
        private void ResetUsbAudioBulb()
        {
            ResetBulb(bulbUsbAudio, "USB AUDIO");
        }

        #endregion
    }
}
