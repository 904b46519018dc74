using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Ribbon;

using RENRITIA.DrawLib;
using RENRITIA.DrawLib.GraphControls;
using RENRITIA.Upgrade.JALLAZO.Properties;


namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// 主测试界面
    /// </summary>
    partial class FormTestJALLAZO
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageRs232 = new DevExpress.XtraTab.XtraTabPage();
            this.labelComCount = new DevExpress.XtraEditors.LabelControl();
            this.bulbCom1 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.btnTestRs232 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageRs232.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.tabControl.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageRs232;
            this.tabControl.Size = new System.Drawing.Size(721, 523);
            this.tabControl.TabIndex = 2;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageRs232});
            // 
            // pageRs232
            // 
            this.pageRs232.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageRs232.Appearance.Header.Options.UseFont = true;
            this.pageRs232.Controls.Add(this.labelComCount);
            this.pageRs232.Controls.Add(this.bulbCom1);
            this.pageRs232.Controls.Add(this.btnTestRs232);
            this.pageRs232.Image = global::RENRITIA.Upgrade.JALLAZO.Properties.Resources.question_32x32;
            this.pageRs232.Name = "pageRs232";
            this.pageRs232.Size = new System.Drawing.Size(546, 517);
            this.pageRs232.Text = "TEST  RS232";
            // 
            // labelComCount
            // 
            this.labelComCount.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelComCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelComCount.Location = new System.Drawing.Point(100, 94);
            this.labelComCount.Name = "labelComCount";
            this.labelComCount.Size = new System.Drawing.Size(187, 25);
            this.labelComCount.TabIndex = 11;
            this.labelComCount.Text = "Total 32 COM ports:";
            this.labelComCount.Visible = false;
            // 
            // bulbCom1
            // 
            this.bulbCom1.BackColor = System.Drawing.Color.Transparent;
            this.bulbCom1.Caption = "COM1";
            this.bulbCom1.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbCom1.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbCom1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbCom1.Location = new System.Drawing.Point(100, 125);
            this.bulbCom1.Margin = new System.Windows.Forms.Padding(6);
            this.bulbCom1.Name = "bulbCom1";
            this.bulbCom1.Size = new System.Drawing.Size(223, 33);
            this.bulbCom1.State = RENRITIA.DrawLib.GraphControls.BulbState.Unknown;
            this.bulbCom1.TabIndex = 10;
            this.bulbCom1.Visible = false;
            // 
            // btnTestRs232
            // 
            this.btnTestRs232.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestRs232.Appearance.Options.UseFont = true;
            this.btnTestRs232.Location = new System.Drawing.Point(100, 25);
            this.btnTestRs232.Name = "btnTestRs232";
            this.btnTestRs232.Size = new System.Drawing.Size(240, 60);
            this.btnTestRs232.TabIndex = 9;
            this.btnTestRs232.Text = "Test RS232";
            this.btnTestRs232.Click += new System.EventHandler(this.btnTestRs232_Click);
            // 
            // FormTestJALLAZO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(745, 547);
            this.Controls.Add(this.tabControl);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MinimizeBox = false;
            this.Name = "FormTestJALLAZO";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALLAZO Factory Test";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTest_FormClosing);
            this.Load += new System.EventHandler(this.FormTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageRs232.ResumeLayout(false);
            this.pageRs232.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void InitRs232Bulbs()
        {
            ComBulbs = new ControlBulb[32];
            for (int i = 0; i < 32; i++)
            {
                ControlBulb bulb = CreateBulb();
                int row = i % 11;
                int col = i / 11;
                bulb.Location = new Point(100 + 250 * col, 130 + 35 * row);
                ComBulbs[i] = bulb;
                pageRs232.Controls.Add(bulb);
            }
        }

        private ControlBulb CreateBulb()
        {
            ControlBulb bulb = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            bulb.BackColor = System.Drawing.Color.Transparent;
            bulb.Caption = "COM1";
            bulb.ControlBackColor = System.Drawing.Color.LightGray;
            bulb.ControlForeColor = System.Drawing.Color.DarkGray;
            bulb.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bulb.Location = new System.Drawing.Point(100, 125);
            bulb.Margin = new System.Windows.Forms.Padding(6);
            bulb.Size = new System.Drawing.Size(223, 33);
            bulb.State = RENRITIA.DrawLib.GraphControls.BulbState.Unknown;
            bulb.Visible = false;
            return bulb;
        }

        #region RS232 Test
        private void OnRs232TestReply(int comCount, int status)
        {
            // 测试是在界面线程发出的，但收数据是在侦之内，所以要用 Invoke，防止在其它线程操作 UI 界面
            if (InvokeRequired)
                Invoke(Client.Rs232TestReplyCallback, comCount, status);
            else
                OnRs232TestReplyCore(comCount, status);
        }

        private void ClearPanel()
        {
            labelComCount.Visible = false;
            for (int ComIndex = 0; ComIndex < 32; ComIndex++)
            {
                ComBulbs[ComIndex].Visible = false;
            }
        }

        private void OnRs232TestReplyCore(int comCount, int status)
        {
            labelComCount.Text = "Total " + comCount.ToString() + " RS232 ports:";
            labelComCount.Visible = true;
            bool allOk = true;

            // 最多支持32个Com
            for (int ComIndex = 0; ComIndex < comCount; ComIndex++)
            {
                bool ok = ((status >> ComIndex) & 1) != 0;
                SetBulb(ComBulbs[ComIndex], "COM" + (ComIndex+1).ToString(), ok);
                ComBulbs[ComIndex].Visible = true;

                if (!ok) allOk = false;
            }
            for (int ComIndex = comCount; ComIndex < 32; ComIndex++)
            {
                ComBulbs[ComIndex].Visible = false;
            }

            EnumTestResult result = allOk ? EnumTestResult.OK : EnumTestResult.Fail ;
            SetPageImage(result);
        }
        #endregion
    }

}
