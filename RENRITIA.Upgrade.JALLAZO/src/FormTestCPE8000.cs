/*
 * Runs a factory test of the device reached through Client and shows the results on two tab pages.
 * Load registers two reply callbacks on Client and then sends the enter-test-mode command.
 * FormClosing clears both callbacks before sending the exit command. On the screen page, level
 * buttons or a background loop send brightness levels, and each reply comes back through
 * OnScreenTestReply, is moved to the UI thread, and shows the bulb for that level. On the key
 * page, each key reply lights a bulb and is recorded in KeyOks, and the page image turns OK once
 * all five keys are recorded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// Factory test form for the device behind Client. The screen page steps brightness levels 0 to
    /// 12 and shows each reply on its own bulb. The key page lights a bulb for each of five keys
    /// and marks the page OK once all five are seen.
    /// </summary>
    public class FormTestCPE8000 : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Delay in milliseconds between brightness commands in the automatic screen test.
        /// </summary>
        public const int SEND_INTERVAL = 3000;

        /// <summary>
        /// Must be assigned after construction and before the form loads, because FormTest_Load,
        /// FormTest_FormClosing and the connection checks use it without a null check. Only
        /// TestBrightness and AutoTestScreen test it for null.
        /// </summary>
        public CClient Client;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageScreen;
        private DevExpress.XtraTab.XtraTabPage pageKey;
        /// <summary>
        /// The five key bulbs start Off with their bare key names as captions, which ResetKeyPage
        /// restores.
        /// </summary>
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbCenter;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbLeft;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbDown;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbRight;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbUp;
        private DevExpress.XtraEditors.CheckEdit checkTestScreenOK;
        private DevExpress.XtraEditors.SimpleButton btnBrightness0;
        private DevExpress.XtraEditors.SimpleButton btnAutoTestScreen;
        /// <summary>
        /// Each brightness bulb starts hidden and becomes visible only when a reply for its level
        /// arrives. ResetScreenPage hides all thirteen again.
        /// </summary>
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness0;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness1;
        private DevExpress.XtraEditors.SimpleButton btnBrightness1;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness6;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness4;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness5;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness3;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness2;
        private DevExpress.XtraEditors.SimpleButton btnBrightness6;
        private DevExpress.XtraEditors.SimpleButton btnBrightness4;
        private DevExpress.XtraEditors.SimpleButton btnBrightness5;
        private DevExpress.XtraEditors.SimpleButton btnBrightness3;
        private DevExpress.XtraEditors.SimpleButton btnBrightness2;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness11;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness12;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness10;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness9;
        private DevExpress.XtraEditors.SimpleButton btnBrightness11;
        private DevExpress.XtraEditors.SimpleButton btnBrightness12;
        private DevExpress.XtraEditors.SimpleButton btnBrightness10;
        private DevExpress.XtraEditors.SimpleButton btnBrightness9;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness8;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbBrightness7;
        private DevExpress.XtraEditors.SimpleButton btnBrightness8;
        private DevExpress.XtraEditors.SimpleButton btnBrightness7;
        private DevExpress.XtraEditors.SimpleButton btnResetKey;

        /// <summary>
        /// No code here ever creates a container for this field, so Dispose only forwards to the
        /// base form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormTestCPE8000()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callbacks are registered before the enter-test-mode command is sent, so a handler is
        /// already in place for the first reply.
        /// </summary>
        private void FormTest_Load(object sender, EventArgs e)
        {
            Client.ScreenTestReplyCallback = new CDelegate.delegateV2II(OnScreenTestReply);
            Client.KeyTestReplyCallback = new CDelegate.delegateV1I(OnKeyTestReply);
            Client.SendEnterTestMode();
        }

        /// <summary>
        /// The callbacks are detached first, and then the device is told to leave test mode. This
        /// runs on every close.
        /// </summary>
        private void FormTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            Client.ScreenTestReplyCallback = null;
            Client.KeyTestReplyCallback = null;
            Client.SendExitTestMode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and places the brightness buttons and bulbs in two columns, with
        /// levels 0 to 6 on the left and 7 to 12 on the right. It wires every click handler,
        /// CheckedChanged, Load and FormClosing, and opens on the screen page. Both pages start
        /// with the question image, which is the image SetPageImage uses for Unknown.
        /// </summary>
        private void InitializeComponent()
        {
            backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            tabControl = new DevExpress.XtraTab.XtraTabControl();
            pageScreen = new DevExpress.XtraTab.XtraTabPage();
            bulbBrightness11 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnAutoTestScreen = new DevExpress.XtraEditors.SimpleButton();
            bulbBrightness6 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulbBrightness12 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            checkTestScreenOK = new DevExpress.XtraEditors.CheckEdit();
            bulbBrightness4 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnBrightness0 = new DevExpress.XtraEditors.SimpleButton();
            bulbBrightness10 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnBrightness1 = new DevExpress.XtraEditors.SimpleButton();
            bulbBrightness5 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulbBrightness0 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulbBrightness9 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnBrightness7 = new DevExpress.XtraEditors.SimpleButton();
            bulbBrightness3 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulbBrightness1 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnBrightness11 = new DevExpress.XtraEditors.SimpleButton();
            btnBrightness8 = new DevExpress.XtraEditors.SimpleButton();
            bulbBrightness2 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnBrightness2 = new DevExpress.XtraEditors.SimpleButton();
            btnBrightness12 = new DevExpress.XtraEditors.SimpleButton();
            bulbBrightness7 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnBrightness6 = new DevExpress.XtraEditors.SimpleButton();
            btnBrightness3 = new DevExpress.XtraEditors.SimpleButton();
            btnBrightness10 = new DevExpress.XtraEditors.SimpleButton();
            bulbBrightness8 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnBrightness4 = new DevExpress.XtraEditors.SimpleButton();
            btnBrightness5 = new DevExpress.XtraEditors.SimpleButton();
            btnBrightness9 = new DevExpress.XtraEditors.SimpleButton();
            pageKey = new DevExpress.XtraTab.XtraTabPage();
            bulbRight = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            btnResetKey = new DevExpress.XtraEditors.SimpleButton();
            bulbCenter = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulbDown = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulbUp = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulbLeft = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            ((System.ComponentModel.ISupportInitialize)(tabControl)).BeginInit();
            tabControl.SuspendLayout();
            pageScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(checkTestScreenOK.Properties)).BeginInit();
            pageKey.SuspendLayout();
            SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // tabControl
            // 
            tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            tabControl.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            tabControl.Location = new System.Drawing.Point(12, 12);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = pageScreen;
            tabControl.Size = new System.Drawing.Size(914, 546);
            tabControl.TabIndex = 2;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            pageScreen,
            pageKey});
            // 
            // pageScreen
            // 
            pageScreen.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pageScreen.Appearance.Header.Options.UseFont = true;
            pageScreen.Controls.Add(bulbBrightness11);
            pageScreen.Controls.Add(btnAutoTestScreen);
            pageScreen.Controls.Add(bulbBrightness6);
            pageScreen.Controls.Add(bulbBrightness12);
            pageScreen.Controls.Add(checkTestScreenOK);
            pageScreen.Controls.Add(bulbBrightness4);
            pageScreen.Controls.Add(btnBrightness0);
            pageScreen.Controls.Add(bulbBrightness10);
            pageScreen.Controls.Add(btnBrightness1);
            pageScreen.Controls.Add(bulbBrightness5);
            pageScreen.Controls.Add(bulbBrightness0);
            pageScreen.Controls.Add(bulbBrightness9);
            pageScreen.Controls.Add(btnBrightness7);
            pageScreen.Controls.Add(bulbBrightness3);
            pageScreen.Controls.Add(bulbBrightness1);
            pageScreen.Controls.Add(btnBrightness11);
            pageScreen.Controls.Add(btnBrightness8);
            pageScreen.Controls.Add(bulbBrightness2);
            pageScreen.Controls.Add(btnBrightness2);
            pageScreen.Controls.Add(btnBrightness12);
            pageScreen.Controls.Add(bulbBrightness7);
            pageScreen.Controls.Add(btnBrightness6);
            pageScreen.Controls.Add(btnBrightness3);
            pageScreen.Controls.Add(btnBrightness10);
            pageScreen.Controls.Add(bulbBrightness8);
            pageScreen.Controls.Add(btnBrightness4);
            pageScreen.Controls.Add(btnBrightness5);
            pageScreen.Controls.Add(btnBrightness9);
            pageScreen.Image = global::RENRITIA.Upgrade.JALLAZO.Properties.Resources.question_32x32;
            pageScreen.Name = "pageScreen";
            pageScreen.Size = new System.Drawing.Size(690, 540);
            pageScreen.Text = "Screen Brightness";
            // 
            // bulbBrightness11
            // 
            bulbBrightness11.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness11.Caption = "Level 11";
            bulbBrightness11.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness11.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness11.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness11.Location = new System.Drawing.Point(458, 313);
            bulbBrightness11.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness11.Name = "bulbBrightness11";
            bulbBrightness11.Size = new System.Drawing.Size(210, 33);
            bulbBrightness11.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness11.TabIndex = 13;
            bulbBrightness11.Visible = false;
            // 
            // btnAutoTestScreen
            // 
            btnAutoTestScreen.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnAutoTestScreen.Appearance.Options.UseFont = true;
            btnAutoTestScreen.Location = new System.Drawing.Point(37, 8);
            btnAutoTestScreen.Name = "btnAutoTestScreen";
            btnAutoTestScreen.Size = new System.Drawing.Size(218, 60);
            btnAutoTestScreen.TabIndex = 5;
            btnAutoTestScreen.Text = "Auto Test";
            btnAutoTestScreen.ToolTipTitle = "说明";
            btnAutoTestScreen.Click += new System.EventHandler(btnAutoTestScreen_Click);
            // 
            // bulbBrightness6
            // 
            bulbBrightness6.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness6.Caption = "Level 6";
            bulbBrightness6.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness6.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness6.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness6.Location = new System.Drawing.Point(132, 349);
            bulbBrightness6.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness6.Name = "bulbBrightness6";
            bulbBrightness6.Size = new System.Drawing.Size(210, 33);
            bulbBrightness6.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness6.TabIndex = 13;
            bulbBrightness6.Visible = false;
            // 
            // bulbBrightness12
            // 
            bulbBrightness12.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness12.Caption = "Level 12";
            bulbBrightness12.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness12.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness12.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness12.Location = new System.Drawing.Point(458, 355);
            bulbBrightness12.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness12.Name = "bulbBrightness12";
            bulbBrightness12.Size = new System.Drawing.Size(210, 33);
            bulbBrightness12.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness12.TabIndex = 13;
            bulbBrightness12.Visible = false;
            // 
            // checkTestScreenOK
            // 
            checkTestScreenOK.Location = new System.Drawing.Point(37, 444);
            checkTestScreenOK.Name = "checkTestScreenOK";
            checkTestScreenOK.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            checkTestScreenOK.Properties.Appearance.Options.UseFont = true;
            checkTestScreenOK.Properties.Caption = "Check This After Screen Test OK";
            checkTestScreenOK.Size = new System.Drawing.Size(330, 29);
            checkTestScreenOK.TabIndex = 3;
            checkTestScreenOK.CheckedChanged += new System.EventHandler(checkTestScreenOK_CheckedChanged);
            // 
            // bulbBrightness4
            // 
            bulbBrightness4.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness4.Caption = "Level 4";
            bulbBrightness4.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness4.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness4.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness4.Location = new System.Drawing.Point(132, 265);
            bulbBrightness4.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness4.Name = "bulbBrightness4";
            bulbBrightness4.Size = new System.Drawing.Size(210, 33);
            bulbBrightness4.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness4.TabIndex = 13;
            bulbBrightness4.Visible = false;
            // 
            // btnBrightness0
            // 
            btnBrightness0.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness0.Appearance.Options.UseFont = true;
            btnBrightness0.Location = new System.Drawing.Point(32, 91);
            btnBrightness0.Name = "btnBrightness0";
            btnBrightness0.Size = new System.Drawing.Size(90, 36);
            btnBrightness0.TabIndex = 4;
            btnBrightness0.Text = "Off";
            btnBrightness0.Click += new System.EventHandler(btnBrightness0_Click);
            // 
            // bulbBrightness10
            // 
            bulbBrightness10.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness10.Caption = "Level 10";
            bulbBrightness10.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness10.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness10.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness10.Location = new System.Drawing.Point(458, 271);
            bulbBrightness10.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness10.Name = "bulbBrightness10";
            bulbBrightness10.Size = new System.Drawing.Size(210, 33);
            bulbBrightness10.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness10.TabIndex = 13;
            bulbBrightness10.Visible = false;
            // 
            // btnBrightness1
            // 
            btnBrightness1.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness1.Appearance.Options.UseFont = true;
            btnBrightness1.Location = new System.Drawing.Point(32, 136);
            btnBrightness1.Name = "btnBrightness1";
            btnBrightness1.Size = new System.Drawing.Size(90, 36);
            btnBrightness1.TabIndex = 4;
            btnBrightness1.Text = "Level 1";
            btnBrightness1.Click += new System.EventHandler(btnBrightness1_Click);
            // 
            // bulbBrightness5
            // 
            bulbBrightness5.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness5.Caption = "Level 5";
            bulbBrightness5.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness5.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness5.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness5.Location = new System.Drawing.Point(132, 307);
            bulbBrightness5.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness5.Name = "bulbBrightness5";
            bulbBrightness5.Size = new System.Drawing.Size(210, 33);
            bulbBrightness5.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness5.TabIndex = 13;
            bulbBrightness5.Visible = false;
            // 
            // bulbBrightness0
            // 
            bulbBrightness0.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness0.Caption = "Off";
            bulbBrightness0.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness0.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness0.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness0.Location = new System.Drawing.Point(132, 94);
            bulbBrightness0.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness0.Name = "bulbBrightness0";
            bulbBrightness0.Size = new System.Drawing.Size(210, 33);
            bulbBrightness0.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness0.TabIndex = 11;
            bulbBrightness0.Visible = false;
            // 
            // bulbBrightness9
            // 
            bulbBrightness9.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness9.Caption = "Level 9";
            bulbBrightness9.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness9.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness9.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness9.Location = new System.Drawing.Point(458, 229);
            bulbBrightness9.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness9.Name = "bulbBrightness9";
            bulbBrightness9.Size = new System.Drawing.Size(210, 33);
            bulbBrightness9.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness9.TabIndex = 13;
            bulbBrightness9.Visible = false;
            // 
            // btnBrightness7
            // 
            btnBrightness7.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness7.Appearance.Options.UseFont = true;
            btnBrightness7.Location = new System.Drawing.Point(351, 139);
            btnBrightness7.Name = "btnBrightness7";
            btnBrightness7.Size = new System.Drawing.Size(93, 36);
            btnBrightness7.TabIndex = 4;
            btnBrightness7.Text = "Level 7";
            btnBrightness7.Click += new System.EventHandler(btnBrightness7_Click);
            // 
            // bulbBrightness3
            // 
            bulbBrightness3.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness3.Caption = "Level 3";
            bulbBrightness3.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness3.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness3.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness3.Location = new System.Drawing.Point(132, 223);
            bulbBrightness3.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness3.Name = "bulbBrightness3";
            bulbBrightness3.Size = new System.Drawing.Size(210, 33);
            bulbBrightness3.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness3.TabIndex = 13;
            bulbBrightness3.Visible = false;
            // 
            // bulbBrightness1
            // 
            bulbBrightness1.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness1.Caption = "Level 1";
            bulbBrightness1.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness1.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness1.Location = new System.Drawing.Point(132, 139);
            bulbBrightness1.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness1.Name = "bulbBrightness1";
            bulbBrightness1.Size = new System.Drawing.Size(210, 33);
            bulbBrightness1.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness1.TabIndex = 11;
            bulbBrightness1.Visible = false;
            // 
            // btnBrightness11
            // 
            btnBrightness11.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness11.Appearance.Options.UseFont = true;
            btnBrightness11.Location = new System.Drawing.Point(351, 310);
            btnBrightness11.Name = "btnBrightness11";
            btnBrightness11.Size = new System.Drawing.Size(93, 36);
            btnBrightness11.TabIndex = 12;
            btnBrightness11.Text = "Level 11";
            btnBrightness11.Click += new System.EventHandler(btnBrightness11_Click);
            // 
            // btnBrightness8
            // 
            btnBrightness8.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness8.Appearance.Options.UseFont = true;
            btnBrightness8.Location = new System.Drawing.Point(351, 184);
            btnBrightness8.Name = "btnBrightness8";
            btnBrightness8.Size = new System.Drawing.Size(93, 36);
            btnBrightness8.TabIndex = 4;
            btnBrightness8.Text = "Level 8";
            btnBrightness8.Click += new System.EventHandler(btnBrightness8_Click);
            // 
            // bulbBrightness2
            // 
            bulbBrightness2.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness2.Caption = "Level 2";
            bulbBrightness2.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness2.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness2.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness2.Location = new System.Drawing.Point(132, 181);
            bulbBrightness2.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness2.Name = "bulbBrightness2";
            bulbBrightness2.Size = new System.Drawing.Size(210, 33);
            bulbBrightness2.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness2.TabIndex = 13;
            bulbBrightness2.Visible = false;
            // 
            // btnBrightness2
            // 
            btnBrightness2.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness2.Appearance.Options.UseFont = true;
            btnBrightness2.Location = new System.Drawing.Point(32, 178);
            btnBrightness2.Name = "btnBrightness2";
            btnBrightness2.Size = new System.Drawing.Size(90, 36);
            btnBrightness2.TabIndex = 12;
            btnBrightness2.Text = "Level 2";
            btnBrightness2.Click += new System.EventHandler(btnBrightness2_Click);
            // 
            // btnBrightness12
            // 
            btnBrightness12.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness12.Appearance.Options.UseFont = true;
            btnBrightness12.Location = new System.Drawing.Point(351, 352);
            btnBrightness12.Name = "btnBrightness12";
            btnBrightness12.Size = new System.Drawing.Size(93, 36);
            btnBrightness12.TabIndex = 12;
            btnBrightness12.Text = "Level 12";
            btnBrightness12.Click += new System.EventHandler(btnBrightness12_Click);
            // 
            // bulbBrightness7
            // 
            bulbBrightness7.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness7.Caption = "Level 7";
            bulbBrightness7.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness7.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness7.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness7.Location = new System.Drawing.Point(458, 142);
            bulbBrightness7.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness7.Name = "bulbBrightness7";
            bulbBrightness7.Size = new System.Drawing.Size(210, 33);
            bulbBrightness7.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness7.TabIndex = 11;
            bulbBrightness7.Visible = false;
            // 
            // btnBrightness6
            // 
            btnBrightness6.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness6.Appearance.Options.UseFont = true;
            btnBrightness6.Location = new System.Drawing.Point(32, 346);
            btnBrightness6.Name = "btnBrightness6";
            btnBrightness6.Size = new System.Drawing.Size(90, 36);
            btnBrightness6.TabIndex = 12;
            btnBrightness6.Text = "Level 6";
            btnBrightness6.Click += new System.EventHandler(btnBrightness6_Click);
            // 
            // btnBrightness3
            // 
            btnBrightness3.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness3.Appearance.Options.UseFont = true;
            btnBrightness3.Location = new System.Drawing.Point(32, 220);
            btnBrightness3.Name = "btnBrightness3";
            btnBrightness3.Size = new System.Drawing.Size(90, 36);
            btnBrightness3.TabIndex = 12;
            btnBrightness3.Text = "Level 3";
            btnBrightness3.Click += new System.EventHandler(btnBrightness3_Click);
            // 
            // btnBrightness10
            // 
            btnBrightness10.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness10.Appearance.Options.UseFont = true;
            btnBrightness10.Location = new System.Drawing.Point(351, 268);
            btnBrightness10.Name = "btnBrightness10";
            btnBrightness10.Size = new System.Drawing.Size(93, 36);
            btnBrightness10.TabIndex = 12;
            btnBrightness10.Text = "Level 10";
            btnBrightness10.Click += new System.EventHandler(btnBrightness10_Click);
            // 
            // bulbBrightness8
            // 
            bulbBrightness8.BackColor = System.Drawing.Color.Transparent;
            bulbBrightness8.Caption = "Level 8";
            bulbBrightness8.ControlBackColor = System.Drawing.Color.LightGray;
            bulbBrightness8.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbBrightness8.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbBrightness8.Location = new System.Drawing.Point(458, 187);
            bulbBrightness8.Margin = new System.Windows.Forms.Padding(6);
            bulbBrightness8.Name = "bulbBrightness8";
            bulbBrightness8.Size = new System.Drawing.Size(210, 33);
            bulbBrightness8.State = DrawLib.GraphControls.BulbState.Off;
            bulbBrightness8.TabIndex = 11;
            bulbBrightness8.Visible = false;
            // 
            // btnBrightness4
            // 
            btnBrightness4.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness4.Appearance.Options.UseFont = true;
            btnBrightness4.Location = new System.Drawing.Point(32, 262);
            btnBrightness4.Name = "btnBrightness4";
            btnBrightness4.Size = new System.Drawing.Size(90, 36);
            btnBrightness4.TabIndex = 12;
            btnBrightness4.Text = "Level 4";
            btnBrightness4.Click += new System.EventHandler(btnBrightness4_Click);
            // 
            // btnBrightness5
            // 
            btnBrightness5.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness5.Appearance.Options.UseFont = true;
            btnBrightness5.Location = new System.Drawing.Point(32, 304);
            btnBrightness5.Name = "btnBrightness5";
            btnBrightness5.Size = new System.Drawing.Size(90, 36);
            btnBrightness5.TabIndex = 12;
            btnBrightness5.Text = "Level 5";
            btnBrightness5.Click += new System.EventHandler(btnBrightness5_Click);
            // 
            // btnBrightness9
            // 
            btnBrightness9.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrightness9.Appearance.Options.UseFont = true;
            btnBrightness9.Location = new System.Drawing.Point(351, 226);
            btnBrightness9.Name = "btnBrightness9";
            btnBrightness9.Size = new System.Drawing.Size(93, 36);
            btnBrightness9.TabIndex = 12;
            btnBrightness9.Text = "Level 9";
            btnBrightness9.Click += new System.EventHandler(btnBrightness9_Click);
            // 
            // pageKey
            // 
            pageKey.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pageKey.Appearance.Header.Options.UseFont = true;
            pageKey.Controls.Add(bulbRight);
            pageKey.Controls.Add(btnResetKey);
            pageKey.Controls.Add(bulbCenter);
            pageKey.Controls.Add(bulbDown);
            pageKey.Controls.Add(bulbUp);
            pageKey.Controls.Add(bulbLeft);
            pageKey.Image = global::RENRITIA.Upgrade.JALLAZO.Properties.Resources.question_32x32;
            pageKey.Name = "pageKey";
            pageKey.Size = new System.Drawing.Size(690, 540);
            pageKey.Text = "Key";
            // 
            // bulbRight
            // 
            bulbRight.AutoSize = true;
            bulbRight.BackColor = System.Drawing.Color.Transparent;
            bulbRight.Caption = "Right";
            bulbRight.ControlBackColor = System.Drawing.Color.LightGray;
            bulbRight.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbRight.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbRight.Location = new System.Drawing.Point(411, 104);
            bulbRight.Margin = new System.Windows.Forms.Padding(6);
            bulbRight.Name = "bulbRight";
            bulbRight.Size = new System.Drawing.Size(200, 25);
            bulbRight.State = DrawLib.GraphControls.BulbState.Off;
            bulbRight.TabIndex = 17;
            // 
            // btnResetKey
            // 
            btnResetKey.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnResetKey.Appearance.Options.UseFont = true;
            btnResetKey.Location = new System.Drawing.Point(71, 259);
            btnResetKey.Name = "btnResetKey";
            btnResetKey.Size = new System.Drawing.Size(135, 53);
            btnResetKey.TabIndex = 20;
            btnResetKey.Text = "Reset";
            btnResetKey.ToolTipTitle = "说明";
            btnResetKey.Click += new System.EventHandler(btnResetKey_Click);
            // 
            // bulbCenter
            // 
            bulbCenter.AutoSize = true;
            bulbCenter.BackColor = System.Drawing.Color.Transparent;
            bulbCenter.Caption = "Center";
            bulbCenter.ControlBackColor = System.Drawing.Color.LightGray;
            bulbCenter.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbCenter.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbCenter.Location = new System.Drawing.Point(230, 104);
            bulbCenter.Margin = new System.Windows.Forms.Padding(6);
            bulbCenter.Name = "bulbCenter";
            bulbCenter.Size = new System.Drawing.Size(200, 25);
            bulbCenter.State = DrawLib.GraphControls.BulbState.Off;
            bulbCenter.TabIndex = 19;
            // 
            // bulbDown
            // 
            bulbDown.AutoSize = true;
            bulbDown.BackColor = System.Drawing.Color.Transparent;
            bulbDown.Caption = "Down";
            bulbDown.ControlBackColor = System.Drawing.Color.LightGray;
            bulbDown.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbDown.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbDown.Location = new System.Drawing.Point(230, 157);
            bulbDown.Margin = new System.Windows.Forms.Padding(6);
            bulbDown.Name = "bulbDown";
            bulbDown.Size = new System.Drawing.Size(200, 25);
            bulbDown.State = DrawLib.GraphControls.BulbState.Off;
            bulbDown.TabIndex = 16;
            // 
            // bulbUp
            // 
            bulbUp.AutoSize = true;
            bulbUp.BackColor = System.Drawing.Color.Transparent;
            bulbUp.Caption = "Up";
            bulbUp.ControlBackColor = System.Drawing.Color.LightGray;
            bulbUp.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbUp.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbUp.Location = new System.Drawing.Point(230, 49);
            bulbUp.Margin = new System.Windows.Forms.Padding(6);
            bulbUp.Name = "bulbUp";
            bulbUp.Size = new System.Drawing.Size(200, 25);
            bulbUp.State = DrawLib.GraphControls.BulbState.Off;
            bulbUp.TabIndex = 15;
            // 
            // bulbLeft
            // 
            bulbLeft.AutoSize = true;
            bulbLeft.BackColor = System.Drawing.Color.Transparent;
            bulbLeft.Caption = "Left";
            bulbLeft.ControlBackColor = System.Drawing.Color.LightGray;
            bulbLeft.ControlForeColor = System.Drawing.Color.DarkGray;
            bulbLeft.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulbLeft.Location = new System.Drawing.Point(58, 104);
            bulbLeft.Margin = new System.Windows.Forms.Padding(6);
            bulbLeft.Name = "bulbLeft";
            bulbLeft.Size = new System.Drawing.Size(151, 25);
            bulbLeft.State = DrawLib.GraphControls.BulbState.Off;
            bulbLeft.TabIndex = 18;
            // 
            // FormTestCPE8000
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(938, 559);
            Controls.Add(tabControl);
            Margin = new System.Windows.Forms.Padding(6);
            MinimizeBox = false;
            Name = "FormTestCPE8000";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "CPE8000 Factory Test";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormTest_FormClosing);
            Load += new System.EventHandler(FormTest_Load);
            ((System.ComponentModel.ISupportInitialize)(tabControl)).EndInit();
            tabControl.ResumeLayout(false);
            pageScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(checkTestScreenOK.Properties)).EndInit();
            pageKey.ResumeLayout(false);
            pageKey.PerformLayout();
            ResumeLayout(false);
        }

        #region Screen

        /// <summary>
        /// If the box was checked, unchecking it raises checkTestScreenOK_CheckedChanged, which
        /// puts the screen page image back to Unknown.
        /// </summary>
        private void ResetScreenPage()
        {
            checkTestScreenOK.Checked = false;
            bulbBrightness0.Visible = false;
            bulbBrightness1.Visible = false;
            bulbBrightness2.Visible = false;
            bulbBrightness3.Visible = false;
            bulbBrightness4.Visible = false;
            bulbBrightness5.Visible = false;
            bulbBrightness6.Visible = false;
            bulbBrightness7.Visible = false;
            bulbBrightness8.Visible = false;
            bulbBrightness9.Visible = false;
            bulbBrightness10.Visible = false;
            bulbBrightness11.Visible = false;
            bulbBrightness12.Visible = false;
        }

        private void checkTestScreenOK_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking returns the page to Unknown rather than Fail.
            EnumTestResult result = checkTestScreenOK.Checked ? EnumTestResult.OK : EnumTestResult.Unknown;
            SetPageImage(1, result);
        }

        private void btnAutoTestScreen_Click(object sender, EventArgs e)
        {
            // When the device is disconnected, an error box is shown and nothing is reset, so the
            // previous results stay on screen.
            if (Client.TcpNotConnected) { CMsgBox.MsgBoxErr("Device is disconnected."); return; }

            // The reset happens here on the UI thread before the background loop starts, because
            // the loop itself never touches the bulbs.
            ResetScreenPage();

            // The loop runs on a pool thread so the UI thread stays free for the roughly 39-second
            // run and can show each reply as it arrives.
            Task.Factory.StartNew(() =>
            {
                AutoTestScreen();
            });
        }

        private void SetPageImage(int pageIndex, EnumTestResult result)
        {
            DevExpress.XtraTab.XtraTabPage page;
            // Page 1 is the screen page and page 2 is the key page. Any other index leaves every
            // image unchanged.
            switch (pageIndex)
            {
                case 1: page = pageScreen; break;
                case 2: page = pageKey; break;
                default: return;
            }

            SetPageImage(page, result);
        }

        /// <summary>
        /// OK gives the apply image and Fail gives the delete image. Unknown, and any other value,
        /// gives the question image that both pages start with.
        /// </summary>
        private void SetPageImage(DevExpress.XtraTab.XtraTabPage page, EnumTestResult result)
        {
            if (result == EnumTestResult.OK)
                page.Image = Properties.Resources.apply_32x32;
            else if (result == EnumTestResult.Fail)
                page.Image = Properties.Resources.delete_32x32;
            else
                page.Image = Properties.Resources.question_32x32;
        }

        /// <summary>
        /// Off is level 0 and goes through the same TestBrightness path as the numbered levels.
        /// </summary>
        private void btnBrightness0_Click(object sender, EventArgs e)
        {
            // When disconnected, only the error box is shown, and neither the bulb nor the pass
            // mark is changed.
            if (Client.TcpNotConnected) { CMsgBox.MsgBoxErr("Device is disconnected."); return; }
            TestBrightness(0);
        }

        /// <summary>
        /// Each level button passes the level shown on its own caption to TestBrightness.
        /// </summary>
        private void btnBrightness1_Click(object sender, EventArgs e)
        {
            TestBrightness(1);
        }

        private void btnBrightness2_Click(object sender, EventArgs e)
        {
            TestBrightness(2);
        }

        private void btnBrightness3_Click(object sender, EventArgs e)
        {
            TestBrightness(3);
        }

        private void btnBrightness4_Click(object sender, EventArgs e)
        {
            TestBrightness(4);
        }

        private void btnBrightness5_Click(object sender, EventArgs e)
        {
            TestBrightness(5);
        }

        private void btnBrightness6_Click(object sender, EventArgs e)
        {
            TestBrightness(6);
        }

        private void btnBrightness7_Click(object sender, EventArgs e)
        {
            TestBrightness(7);
        }

        private void btnBrightness8_Click(object sender, EventArgs e)
        {
            TestBrightness(8);
        }

        private void btnBrightness9_Click(object sender, EventArgs e)
        {
            TestBrightness(9);
        }

        private void btnBrightness10_Click(object sender, EventArgs e)
        {
            TestBrightness(10);
        }

        private void btnBrightness11_Click(object sender, EventArgs e)
        {
            TestBrightness(11);
        }

        private void btnBrightness12_Click(object sender, EventArgs e)
        {
            TestBrightness(12);
        }

        /// <summary>
        /// Sends every level in rising order but never reads a result. A level whose reply never
        /// arrives keeps its bulb hidden after the reset done in btnAutoTestScreen_Click.
        /// </summary>
        private void AutoTestScreen()
        {
            for (int i = 0; i <= 12; i++)
            {
                // Levels are sent as single bytes, 0 to 12. If Client is null the step is skipped,
                // but the interval is still waited.
                if (Client != null) Client.SendScreenTest((byte)i);
                // Each send waits SEND_INTERVAL before the next, so a full run of levels 0 to 12
                // takes 13 × 3000 ms, about 39 seconds. This loop runs on a pool thread, so it
                // must not touch controls directly.
                System.Threading.Thread.Sleep(SEND_INTERVAL);
            }
        }

        /// <summary>
        /// Callers pass 0 to 12, the only range for which GetBulbByBrightness returns a bulb. The
        /// next line uses that bulb without a null check.
        /// </summary>
        private void TestBrightness(int brightness)
        {
            DrawLib.GraphControls.ControlBulb bulb = GetBulbByBrightness(brightness);
            // The level's previous result is hidden before resending, so an old result stays
            // hidden until the new reply arrives.
            bulb.Visible = false;

            // Any new measurement clears the operator's pass mark, which also returns the page
            // image to Unknown.
            checkTestScreenOK.Checked = false;

            // Only the command is sent here. The bulb appears later, when OnScreenTestReply
            // delivers the device's answer.
            if (Client != null) Client.SendScreenTest((byte)brightness);
        }

        /// <summary>
        /// Registered as Client.ScreenTestReplyCallback in FormTest_Load. The marshalled call comes
        /// back into this same method, which then takes the else branch on the UI thread.
        /// </summary>
        private void OnScreenTestReply(int brightness, int status)
        {
            // Replies can arrive off the UI thread. Invoke waits until the UI thread has run
            // DisplayBrightnessStatus, so the bulb is updated before this call returns.
            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV2II(OnScreenTestReply), brightness, status);
            }
            else
            {
                DisplayBrightnessStatus(brightness, status);
            }
        }

        /// <summary>
        /// A reply for a level outside 0 to 12 finds no bulb and is dropped, so nothing changes on
        /// screen.
        /// </summary>
        private void DisplayBrightnessStatus(int brightness, int status)
        {
            DrawLib.GraphControls.ControlBulb bulb = GetBulbByBrightness(brightness);
            if (bulb != null)
            {
                // Any nonzero status counts as passed and only 0 counts as failed.
                bool ok = status == 0 ? false : true;
                // For example, level 5 with status 1 reads "Level 5 OK Test OK.", and level 0
                // reads "Off Test OK.".
                SetBulb(bulb, (brightness == 0 ? "Off" : "Level " + brightness + " OK"), ok);
                bulb.Visible = true;
            }
        }

        /// <summary>
        /// Levels outside 0 to 12 return null.
        /// </summary>
        private DrawLib.GraphControls.ControlBulb GetBulbByBrightness(int brightness)
        {
            switch (brightness)
            {
                case 0: return bulbBrightness0;
                case 1: return bulbBrightness1;
                case 2: return bulbBrightness2;
                case 3: return bulbBrightness3;
                case 4: return bulbBrightness4;
                case 5: return bulbBrightness5;
                case 6: return bulbBrightness6;
                case 7: return bulbBrightness7;
                case 8: return bulbBrightness8;
                case 9: return bulbBrightness9;
                case 10: return bulbBrightness10;
                case 11: return bulbBrightness11;
                case 12: return bulbBrightness12;
                default: return null;
            }
        }

        #endregion

        #region Key

        /// <summary>
        /// Clears only the key page. Screen page results and the pass mark are left as they are.
        /// </summary>
        private void btnResetKey_Click(object sender, EventArgs e)
        {
            ResetKeyPage();
        }

        /// <summary>
        /// Indexed by key code: 0 center, 1 up, 2 down, 3 left, 4 right, matching DisplayKey.
        /// </summary>
        private bool[] KeyOks = new bool[5];

        /// <summary>
        /// Registered as Client.KeyTestReplyCallback in FormTest_Load and also called directly by
        /// EmulateKeyPress.
        /// </summary>
        private void OnKeyTestReply(int key)
        {
            if (InvokeRequired)
            {
                // The marshalled call goes through Client.KeyTestReplyCallback, not through this
                // method directly. The key is shown only if that delegate leads back here on the
                // UI thread.
                Invoke(Client.KeyTestReplyCallback, key);
            }
            else
            {
                // DisplayKey runs before UpdateKeyPageImage, so the fifth key's bulb is lit in the
                // same UI-thread call that turns the page OK.
                DisplayKey(key);
                UpdateKeyPageImage(key);
            }
        }

        /// <summary>
        /// Every recognised press is shown as passed, and key 1, for example, reads "UP Pressed
        /// Test OK.". Keys outside 0 to 4 match no case and leave every bulb unchanged.
        /// </summary>
        private void DisplayKey(int key)
        {
            switch (key)
            {
                case 0: SetBulb(bulbCenter, "Center Pressed", true); break;
                case 1: SetBulb(bulbUp, "UP Pressed", true); break;
                case 2: SetBulb(bulbDown, "Down Pressed", true); break;
                case 3: SetBulb(bulbLeft, "Left Pressed", true); break;
                case 4: SetBulb(bulbRight, "Right Pressed", true); break;
            }
        }

        private void UpdateKeyPageImage(int key)
        {
            // Keys outside 0 to 4 are ignored, which keeps the KeyOks index in range. A repeated
            // press of the same key changes nothing.
            if (key < 0 || key > 4) return;

            KeyOks[key] = true;

            // For example, after keys 0, 1, 3 and 4, KeyOks holds true, true, false, true, true.
            // The AND stays false until key 2 arrives.
            bool allOk = true;
            for (int i = 0; i < 5; i++)
                allOk &= KeyOks[i];

            // The key page only moves to OK here and is never set to Fail. Only ResetKeyPage
            // returns it to Unknown.
            if (allOk) SetPageImage(2, EnumTestResult.OK);
        }

        /// <summary>
        /// Called from the Reset button. It restores the same captions and Off state that
        /// InitializeComponent gave the key bulbs.
        /// </summary>
        private void ResetKeyPage()
        {
            // Clearing all flags means all five keys must be pressed again before the page can
            // turn OK.
            for (int i = 0; i < KeyOks.Length; i++) KeyOks[i] = false;

            ResetBulb(bulbCenter, "Center");
            ResetBulb(bulbUp, "Up");
            ResetBulb(bulbDown, "Down");
            ResetBulb(bulbLeft, "Left");
            ResetBulb(bulbRight, "Right");

            SetPageImage(2, EnumTestResult.Unknown);
        }

        /// <summary>
        /// Feeds the five key replies in order 0 to 4 through OnKeyTestReply, the same path a
        /// device reply takes. After the last one, all KeyOks flags are set and the key page turns
        /// OK.
        /// </summary>
        private void EmulateKeyPress()
        {
            // Update repaints the form before each sleep so every bulb shows as it lights. The
            // calling thread is blocked for 1000 + 4 × 500 = 3000 ms in total.
            this.Update();
            System.Threading.Thread.Sleep(1000);
            OnKeyTestReply(0);

            this.Update();
            System.Threading.Thread.Sleep(500);
            OnKeyTestReply(1);

            this.Update();
            System.Threading.Thread.Sleep(500);
            OnKeyTestReply(2);

            this.Update();
            System.Threading.Thread.Sleep(500);
            OnKeyTestReply(3);

            this.Update();
            System.Threading.Thread.Sleep(500);
            OnKeyTestReply(4);
        }

        #endregion
        
        /// <summary>
        /// Used by both pages. The caption always gains " Test OK." or " Test Failed.", so a center
        /// key press reads "Center Pressed Test OK.".
        /// </summary>
        private void SetBulb(DrawLib.GraphControls.ControlBulb bulb, string caption, bool ok)
        {
            // A failed result shows the Error state rather than Off, so it stays distinct from an
            // untested bulb.
            bulb.State = ok ? DrawLib.GraphControls.BulbState.On : DrawLib.GraphControls.BulbState.Error;
            bulb.Caption = caption + " Test " + (ok ? "OK." : "Failed.");
        }

        /// <summary>
        /// Undoes SetBulb by setting the Off state and the bare caption. ResetKeyPage uses it for
        /// all five key bulbs.
        /// </summary>
        private void ResetBulb(DrawLib.GraphControls.ControlBulb bulb, string caption)
        {
            bulb.State = DrawLib.GraphControls.BulbState.Off;
            bulb.Caption = caption;
        }
        
        /// <summary>
        /// The result of a page test, turned into a tab image by SetPageImage. Unknown is the first
        /// member and so the default value.
        /// </summary>
        private enum EnumTestResult
        {
            Unknown, OK, Fail
        }
    }
}
