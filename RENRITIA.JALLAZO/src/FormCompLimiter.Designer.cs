namespace RENRITIA.JALLAZO
{
    partial class FormCompLimiter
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
            this.textMeterLabel = new RENRITIA.JALLAZO.ControlTextEdit();
            this.lblMeterLabel = new System.Windows.Forms.Label();
            this.lblReleaseTime = new System.Windows.Forms.Label();
            this.lblAttackTime = new System.Windows.Forms.Label();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.spinReleaseTime = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.lblRatio = new System.Windows.Forms.Label();
            this.spinAttackTime = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.spinThreshold = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.checkBypass = new RENRITIA.JALLAZO.ControlCheckEdit();
            this.spinCompression = new RENRITIA.JALLAZO.ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCompression.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // textMeterLabel
            // 
            this.textMeterLabel.Location = new System.Drawing.Point(74, 140);
            this.textMeterLabel.Name = "textMeterLabel";
            this.textMeterLabel.Size = new System.Drawing.Size(100, 20);
            this.textMeterLabel.TabIndex = 5;
            this.textMeterLabel.TextChanged += new System.EventHandler(this.textMeterLabel_TextChanged);
            // 
            // lblMeterLabel
            // 
            this.lblMeterLabel.AutoSize = true;
            this.lblMeterLabel.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeterLabel.Location = new System.Drawing.Point(74, 120);
            this.lblMeterLabel.Name = "lblMeterLabel";
            this.lblMeterLabel.Size = new System.Drawing.Size(63, 13);
            this.lblMeterLabel.TabIndex = 29;
            this.lblMeterLabel.Text = "Meter Label";
            // 
            // lblReleaseTime
            // 
            this.lblReleaseTime.AutoSize = true;
            this.lblReleaseTime.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReleaseTime.Location = new System.Drawing.Point(189, 7);
            this.lblReleaseTime.Name = "lblReleaseTime";
            this.lblReleaseTime.Size = new System.Drawing.Size(94, 13);
            this.lblReleaseTime.TabIndex = 25;
            this.lblReleaseTime.Text = "Release Time (ms)";
            // 
            // lblAttackTime
            // 
            this.lblAttackTime.AutoSize = true;
            this.lblAttackTime.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttackTime.Location = new System.Drawing.Point(74, 7);
            this.lblAttackTime.Name = "lblAttackTime";
            this.lblAttackTime.Size = new System.Drawing.Size(87, 13);
            this.lblAttackTime.TabIndex = 25;
            this.lblAttackTime.Text = "Attack Time (ms)";
            // 
            // lblThreshold
            // 
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold.Location = new System.Drawing.Point(189, 63);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(83, 13);
            this.lblThreshold.TabIndex = 25;
            this.lblThreshold.Text = "Threshold (dBu)";
            // 
            // spinReleaseTime
            // 
            this.spinReleaseTime.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinReleaseTime.Location = new System.Drawing.Point(189, 27);
            this.spinReleaseTime.Name = "spinReleaseTime";
            this.spinReleaseTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinReleaseTime.Properties.MaxValue = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.spinReleaseTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinReleaseTime.Size = new System.Drawing.Size(101, 20);
            this.spinReleaseTime.TabIndex = 2;
            this.spinReleaseTime.EditValueChanged += new System.EventHandler(this.spinReleaseTime_EditValueChanged);
            // 
            // lblRatio
            // 
            this.lblRatio.AutoSize = true;
            this.lblRatio.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRatio.Location = new System.Drawing.Point(74, 64);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(32, 13);
            this.lblRatio.TabIndex = 25;
            this.lblRatio.Text = "Ratio";
            // 
            // spinAttackTime
            // 
            this.spinAttackTime.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.spinAttackTime.Location = new System.Drawing.Point(74, 27);
            this.spinAttackTime.Name = "spinAttackTime";
            this.spinAttackTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAttackTime.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.spinAttackTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinAttackTime.Size = new System.Drawing.Size(101, 20);
            this.spinAttackTime.TabIndex = 1;
            this.spinAttackTime.EditValueChanged += new System.EventHandler(this.spinAttackTime_EditValueChanged);
            // 
            // spinThreshold
            // 
            this.spinThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThreshold.Location = new System.Drawing.Point(189, 82);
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
            this.spinThreshold.TabIndex = 4;
            this.spinThreshold.EditValueChanged += new System.EventHandler(this.spinThreshold_EditValueChanged);
            // 
            // checkBypass
            // 
            this.checkBypass.Location = new System.Drawing.Point(189, 139);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(101, 19);
            this.checkBypass.TabIndex = 6;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // spinCompression
            // 
            this.spinCompression.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinCompression.Location = new System.Drawing.Point(74, 82);
            this.spinCompression.Name = "spinCompression";
            this.spinCompression.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinCompression.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinCompression.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.spinCompression.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinCompression.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinCompression.Properties.ValidateOnEnterKey = true;
            this.spinCompression.Size = new System.Drawing.Size(101, 20);
            this.spinCompression.TabIndex = 3;
            this.spinCompression.EditValueChanged += new System.EventHandler(this.spinCompression_EditValueChanged);
            // 
            // FormCompLimiter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(296, 191);
            this.Controls.Add(this.textMeterLabel);
            this.Controls.Add(this.lblMeterLabel);
            this.Controls.Add(this.lblReleaseTime);
            this.Controls.Add(this.lblAttackTime);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.spinReleaseTime);
            this.Controls.Add(this.lblRatio);
            this.Controls.Add(this.spinAttackTime);
            this.Controls.Add(this.spinThreshold);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.spinCompression);
            this.MinimizeBox = true;
            this.Name = "FormCompLimiter";
            this.ShowInTaskbar = false;
            this.Text = "Comp/Limiter";
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCompression.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label lblRatio;
        private System.Windows.Forms.Label lblAttackTime;
        private System.Windows.Forms.Label lblThreshold;
        private ControlSpinEdit spinCompression;
        private ControlSpinEdit spinAttackTime;
        private ControlSpinEdit spinThreshold;
        private System.Windows.Forms.Label lblReleaseTime;
        private ControlSpinEdit spinReleaseTime;
        private System.Windows.Forms.Label lblMeterLabel;
        private ControlTextEdit textMeterLabel;
        private ControlCheckEdit checkBypass;
    }
}
