namespace IXRATOR
{
    partial class FormLeveler
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.status = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.textMeterLabel = new ControlTextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.spinResponseTime = new ControlSpinEdit();
            this.checkBypass = new ControlCheckEdit();
            this.spinThreshold = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinResponseTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // status
            // 
            this.status.BackColor = System.Drawing.Color.Transparent;
            this.status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.status.ControlBackColor = System.Drawing.Color.LightGray;
            this.status.ControlForeColor = System.Drawing.Color.Black;
            this.status.Location = new System.Drawing.Point(7, 11);
            this.status.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.status.Name = "status";
            this.status.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.status.Size = new System.Drawing.Size(50, 160);
            this.status.TabIndex = 30;
            this.status.TabStop = false;
            this.status.Value = -64F;
            this.status.ValueBackColor = System.Drawing.Color.Black;
            this.status.ValueForeColor = System.Drawing.Color.White;
            this.status.ValueIsInverted = false;
            this.status.ValueMaxLtd = -64F;
            this.status.ValueMinLtd = -64F;
            // 
            // textMeterLabel
            // 
            this.textMeterLabel.Location = new System.Drawing.Point(65, 147);
            this.textMeterLabel.Name = "textMeterLabel";
            this.textMeterLabel.Size = new System.Drawing.Size(100, 20);
            this.textMeterLabel.TabIndex = 4;
            this.textMeterLabel.TextChanged += new System.EventHandler(this.textMeterLabel_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(64, 131);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Meter Label";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(64, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Response Time (ms)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(64, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Threshold (dBu)";
            // 
            // spinResponseTime
            // 
            this.spinResponseTime.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinResponseTime.Location = new System.Drawing.Point(65, 26);
            this.spinResponseTime.Name = "spinResponseTime";
            this.spinResponseTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinResponseTime.Properties.MaxValue = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.spinResponseTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinResponseTime.Size = new System.Drawing.Size(101, 20);
            this.spinResponseTime.TabIndex = 1;
            this.spinResponseTime.EditValueChanged += new System.EventHandler(this.spinResponseTime_EditValueChanged);
            // 
            // checkBypass
            // 
            this.checkBypass.AutoSizeInLayoutControl = true;
            this.checkBypass.Location = new System.Drawing.Point(63, 102);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(69, 19);
            this.checkBypass.TabIndex = 3;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // spinThreshold
            // 
            this.spinThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThreshold.Location = new System.Drawing.Point(65, 74);
            this.spinThreshold.Name = "spinThreshold";
            this.spinThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThreshold.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThreshold.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThreshold.Size = new System.Drawing.Size(101, 20);
            this.spinThreshold.TabIndex = 2;
            this.spinThreshold.EditValueChanged += new System.EventHandler(this.spinThreshold_EditValueChanged);
            // 
            // FormLeveler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(183, 183);
            this.Controls.Add(this.status);
            this.Controls.Add(this.textMeterLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.spinResponseTime);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.spinThreshold);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimizeBox = true;
            this.Name = "FormLeveler";
            this.ShowInTaskbar = false;
            this.Text = "Leveler";
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinResponseTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ControlSpinEdit spinThreshold;
        private ControlSpinEdit spinResponseTime;
        private ControlTextEdit textMeterLabel;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar status;
        private ControlCheckEdit checkBypass;
    }
}
