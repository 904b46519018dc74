/*
 * Runs an RS232 port test: the button clears the last result and, if the TCP link is up, asks
 * Client to send the test. Client replies through Rs232TestReplyCallback, which is set on load and
 * cleared on closing. OnRs232TestReply moves the reply to the UI thread, then shows one bulb per
 * reported port through SetBulb and a tab icon through SetPageImage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Ribbon;

using RENRITIA.DrawLib.GraphControls;
using RENRITIA.Upgrade.JALLAZO.Properties;


namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// 主测试界面
    /// </summary>
    public partial class FormTestJALLAZO : XtraForm
    {
        public const int SEND_INTERVAL    = 600;        // 两次发送的 Tcp 包发送的时间间隔(单位 ms)
        public const int DISPLAY_INTERVAL = 10;         // 两次更新显示之间的时间间隔(单位 ms)

        public CClient  Client;

        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private XtraTabControl tabControl;
        private XtraTabPage pageRs232;
        private ControlBulb bulbCom1;
        private SimpleButton btnTestRs232;
        private LabelControl labelComCount;
        /// <summary>
        /// Holds 32 bulbs built in the constructor, 11 per column; index 12 lands at row 1, column
        /// 1, point (350, 165).
        /// </summary>
        private ControlBulb[] ComBulbs;


        public FormTestJALLAZO()
        {
            InitializeComponent();
            InitRs232Bulbs();
        }

        #region Form Event Handler
        private void FormTest_Load(object sender, EventArgs e)
        {
            // Client must be assigned before the form loads, or this line throws.
            Client.Rs232TestReplyCallback = new CDelegate.delegateV2II(OnRs232TestReply);
        }

        private void FormTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 所有界面都没有打数据进去了
            Client.Rs232TestReplyCallback = null;
        }
        #endregion

        private void SetPageImage(EnumTestResult result)
        {
            XtraTabPage page = pageRs232;

            if (result == EnumTestResult.OK)
                page.Image = Resources.apply_32x32;
            else if (result == EnumTestResult.Fail)
                page.Image = Resources.delete_32x32;
            else 
                page.Image = Resources.question_32x32;
        }

        /// <summary>
        /// Bit i of the reply status decides port i+1: with 3 ports and status 5, COM1 and COM3
        /// pass, COM2 fails, and the page gets the Fail image.
        /// </summary>
        private void SetBulb(ControlBulb bulb, string caption, bool ok)
        {
            bulb.State = ok ? BulbState.Ok : BulbState.Fail;
            bulb.Caption = caption + " Test " + (ok ? "OK." : "Failed.");
        }

        private void ResetBulb(ControlBulb bulb, string caption)
        {
            bulb.State = BulbState.Unknown;
            bulb.Caption = caption;
        }

        enum EnumTestResult
        {
            Unknown,
            OK,
            Fail,
        }

        #region RS232 Test
        private void btnTestRs232_Click(object sender, EventArgs e)
        {
            // Icon and panel are reset before the connection check, so a disconnected device
            // leaves a blank result.
            SetPageImage(EnumTestResult.Unknown);
            ClearPanel();
            if (Client.TcpNotConnected)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
                return;
            }

            Client.SendRs232Test();
        }
        #endregion
    }
}
