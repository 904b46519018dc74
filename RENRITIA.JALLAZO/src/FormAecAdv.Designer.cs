namespace RENRITIA.JALLAZO
{
    partial class FormAecAdv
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
            this.checkEchoPathChanged = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkEchoDetect = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.controlStatus6 = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.controlStatus5 = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.controlStatus4 = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.controlStatus3 = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.controlStatus2 = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.label2 = new System.Windows.Forms.Label();
            this.controlStatus1 = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboNonlinear = new RENRITIA.JALLAZO.ControlComboBoxEdit();
            this.spinMinThreshold = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboNonlinear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinThreshold.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEchoPathChanged
            // 
            this.checkEchoPathChanged.BackColor = System.Drawing.Color.Transparent;
            this.checkEchoPathChanged.Caption = "";
            this.checkEchoPathChanged.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkEchoPathChanged.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkEchoPathChanged.Location = new System.Drawing.Point(293, 209);
            this.checkEchoPathChanged.Name = "checkEchoPathChanged";
            this.checkEchoPathChanged.Size = new System.Drawing.Size(29, 20);
            this.checkEchoPathChanged.State = RENRITIA.DrawLib.GraphControls.BulbState.State1;
            this.checkEchoPathChanged.TabIndex = 10;
            this.checkEchoPathChanged.TabStop = false;
            // 
            // checkEchoDetect
            // 
            this.checkEchoDetect.BackColor = System.Drawing.Color.Transparent;
            this.checkEchoDetect.Caption = "";
            this.checkEchoDetect.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkEchoDetect.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkEchoDetect.Location = new System.Drawing.Point(118, 209);
            this.checkEchoDetect.Name = "checkEchoDetect";
            this.checkEchoDetect.Size = new System.Drawing.Size(29, 20);
            this.checkEchoDetect.State = RENRITIA.DrawLib.GraphControls.BulbState.State1;
            this.checkEchoDetect.TabIndex = 9;
            this.checkEchoDetect.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.controlStatus6, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.controlStatus5, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.controlStatus4, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.controlStatus3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.controlStatus2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.controlStatus1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label8, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label9, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label10, 6, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(7, 6);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(323, 194);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // controlStatus6
            // 
            this.controlStatus6.BackColor = System.Drawing.Color.Transparent;
            this.controlStatus6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.controlStatus6.ControlBackColor = System.Drawing.Color.LightGray;
            this.controlStatus6.ControlForeColor = System.Drawing.Color.Black;
            this.controlStatus6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlStatus6.Location = new System.Drawing.Point(274, 1);
            this.controlStatus6.Margin = new System.Windows.Forms.Padding(1);
            this.controlStatus6.Name = "controlStatus6";
            this.controlStatus6.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.controlStatus6.Size = new System.Drawing.Size(48, 166);
            this.controlStatus6.TabIndex = 9;
            this.controlStatus6.TabStop = false;
            this.controlStatus6.Value = -64F;
            this.controlStatus6.ValueBackColor = System.Drawing.Color.Black;
            this.controlStatus6.ValueForeColor = System.Drawing.Color.White;
            this.controlStatus6.ValueIsInverted = false;
            this.controlStatus6.ValueMaxLtd = -64F;
            this.controlStatus6.ValueMinLtd = -64F;
            // 
            // controlStatus5
            // 
            this.controlStatus5.BackColor = System.Drawing.Color.Transparent;
            this.controlStatus5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.controlStatus5.ControlBackColor = System.Drawing.Color.LightGray;
            this.controlStatus5.ControlForeColor = System.Drawing.Color.Black;
            this.controlStatus5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlStatus5.Location = new System.Drawing.Point(224, 1);
            this.controlStatus5.Margin = new System.Windows.Forms.Padding(1);
            this.controlStatus5.Name = "controlStatus5";
            this.controlStatus5.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.controlStatus5.Size = new System.Drawing.Size(48, 166);
            this.controlStatus5.TabIndex = 9;
            this.controlStatus5.TabStop = false;
            this.controlStatus5.Value = -64F;
            this.controlStatus5.ValueBackColor = System.Drawing.Color.Black;
            this.controlStatus5.ValueForeColor = System.Drawing.Color.White;
            this.controlStatus5.ValueIsInverted = false;
            this.controlStatus5.ValueMaxLtd = -64F;
            this.controlStatus5.ValueMinLtd = -64F;
            // 
            // controlStatus4
            // 
            this.controlStatus4.BackColor = System.Drawing.Color.Transparent;
            this.controlStatus4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.controlStatus4.ControlBackColor = System.Drawing.Color.LightGray;
            this.controlStatus4.ControlForeColor = System.Drawing.Color.Black;
            this.controlStatus4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlStatus4.Location = new System.Drawing.Point(174, 1);
            this.controlStatus4.Margin = new System.Windows.Forms.Padding(1);
            this.controlStatus4.Name = "controlStatus4";
            this.controlStatus4.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.controlStatus4.Size = new System.Drawing.Size(48, 166);
            this.controlStatus4.TabIndex = 9;
            this.controlStatus4.TabStop = false;
            this.controlStatus4.Value = -64F;
            this.controlStatus4.ValueBackColor = System.Drawing.Color.Black;
            this.controlStatus4.ValueForeColor = System.Drawing.Color.White;
            this.controlStatus4.ValueIsInverted = false;
            this.controlStatus4.ValueMaxLtd = -64F;
            this.controlStatus4.ValueMinLtd = -64F;
            // 
            // controlStatus3
            // 
            this.controlStatus3.BackColor = System.Drawing.Color.Transparent;
            this.controlStatus3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.controlStatus3.ControlBackColor = System.Drawing.Color.LightGray;
            this.controlStatus3.ControlForeColor = System.Drawing.Color.Black;
            this.controlStatus3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlStatus3.Location = new System.Drawing.Point(101, 1);
            this.controlStatus3.Margin = new System.Windows.Forms.Padding(1);
            this.controlStatus3.Name = "controlStatus3";
            this.controlStatus3.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.controlStatus3.Size = new System.Drawing.Size(48, 166);
            this.controlStatus3.TabIndex = 9;
            this.controlStatus3.TabStop = false;
            this.controlStatus3.Value = -64F;
            this.controlStatus3.ValueBackColor = System.Drawing.Color.Black;
            this.controlStatus3.ValueForeColor = System.Drawing.Color.White;
            this.controlStatus3.ValueIsInverted = false;
            this.controlStatus3.ValueMaxLtd = -64F;
            this.controlStatus3.ValueMinLtd = -64F;
            // 
            // controlStatus2
            // 
            this.controlStatus2.BackColor = System.Drawing.Color.Transparent;
            this.controlStatus2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.controlStatus2.ControlBackColor = System.Drawing.Color.LightGray;
            this.controlStatus2.ControlForeColor = System.Drawing.Color.Black;
            this.controlStatus2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlStatus2.Location = new System.Drawing.Point(51, 1);
            this.controlStatus2.Margin = new System.Windows.Forms.Padding(1);
            this.controlStatus2.Name = "controlStatus2";
            this.controlStatus2.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.controlStatus2.Size = new System.Drawing.Size(48, 166);
            this.controlStatus2.TabIndex = 9;
            this.controlStatus2.TabStop = false;
            this.controlStatus2.Value = -64F;
            this.controlStatus2.ValueBackColor = System.Drawing.Color.Black;
            this.controlStatus2.ValueForeColor = System.Drawing.Color.White;
            this.controlStatus2.ValueIsInverted = false;
            this.controlStatus2.ValueMaxLtd = -64F;
            this.controlStatus2.ValueMinLtd = -64F;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 170);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 22);
            this.label2.TabIndex = 5;
            this.label2.Text = "ERL";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // controlStatus1
            // 
            this.controlStatus1.BackColor = System.Drawing.Color.Transparent;
            this.controlStatus1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.controlStatus1.ControlBackColor = System.Drawing.Color.LightGray;
            this.controlStatus1.ControlForeColor = System.Drawing.Color.Black;
            this.controlStatus1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlStatus1.Location = new System.Drawing.Point(1, 1);
            this.controlStatus1.Margin = new System.Windows.Forms.Padding(1);
            this.controlStatus1.Name = "controlStatus1";
            this.controlStatus1.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.controlStatus1.Size = new System.Drawing.Size(48, 166);
            this.controlStatus1.TabIndex = 7;
            this.controlStatus1.TabStop = false;
            this.controlStatus1.Value = -64F;
            this.controlStatus1.ValueBackColor = System.Drawing.Color.Black;
            this.controlStatus1.ValueForeColor = System.Drawing.Color.White;
            this.controlStatus1.ValueIsInverted = false;
            this.controlStatus1.ValueMaxLtd = -64F;
            this.controlStatus1.ValueMinLtd = -64F;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(53, 170);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 22);
            this.label6.TabIndex = 5;
            this.label6.Text = "ERLE";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(103, 170);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 22);
            this.label7.TabIndex = 5;
            this.label7.Text = "TER";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(176, 170);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 22);
            this.label8.TabIndex = 5;
            this.label8.Text = "Ref";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(226, 170);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 22);
            this.label9.TabIndex = 5;
            this.label9.Text = "Mic";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(276, 170);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(44, 22);
            this.label10.TabIndex = 5;
            this.label10.Text = "Out";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(187, 212);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Echo Path Changed";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 212);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Echo Detect";
            // 
            // comboNonlinear
            // 
            this.comboNonlinear.Location = new System.Drawing.Point(337, 37);
            this.comboNonlinear.Name = "comboNonlinear";
            this.comboNonlinear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboNonlinear.Properties.Items.AddRange(new object[] {
            "OFF",
            "Soft",
            "Medium",
            "Aggressive"});
            this.comboNonlinear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboNonlinear.Size = new System.Drawing.Size(105, 20);
            this.comboNonlinear.TabIndex = 0;
            this.comboNonlinear.SelectedIndexChanged += new System.EventHandler(this.comboNonlinear_SelectedIndexChanged);
            // 
            // spinMinThreshold
            // 
            this.spinMinThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMinThreshold.Location = new System.Drawing.Point(337, 126);
            this.spinMinThreshold.Name = "spinMinThreshold";
            this.spinMinThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMinThreshold.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.spinMinThreshold.Size = new System.Drawing.Size(105, 20);
            this.spinMinThreshold.TabIndex = 1;
            this.spinMinThreshold.EditValueChanged += new System.EventHandler(this.spinMinThreshold_EditValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(337, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Non-linear Processing";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(337, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Min Threshold (dB)";
            // 
            // FormAecAdv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 236);
            this.Controls.Add(this.checkEchoPathChanged);
            this.Controls.Add(this.checkEchoDetect);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboNonlinear);
            this.Controls.Add(this.spinMinThreshold);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Name = "FormAecAdv";
            this.ShowInTaskbar = false;
            this.Text = "AEC Advanced";
            this.Activated += new System.EventHandler(this.FormAecAdv_Activated);
            this.Load += new System.EventHandler(this.FormAecAdv_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboNonlinear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinThreshold.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private ControlSpinEdit spinMinThreshold;
        private ControlComboBoxEdit comboNonlinear;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar controlStatus1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkEchoPathChanged;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkEchoDetect;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar controlStatus6;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar controlStatus5;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar controlStatus4;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar controlStatus3;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar controlStatus2;
    }
}
