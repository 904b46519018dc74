using System.Windows.Forms;

namespace IXRATOR
{
    partial class FormCompLimiter : Node.IEmbedForm
    {
        Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();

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

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBypass = new ControlCheckEdit();
            this.status = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.textMeterLabel = new ControlTextEdit();
            this.spinReleaseTime = new ControlSpinEdit();
            this.spinAttackTime = new ControlSpinEdit();
            this.spinThreshold = new ControlSpinEdit();
            this.spinCompression = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCompression.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(61, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 29;
            this.label5.Text = "Meter Label";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(189, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Release Time (ms)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(61, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Attack Time (ms)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(189, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Threshold (dBu)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(61, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Ratio";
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
            // status
            // 
            this.status.BackColor = System.Drawing.Color.Transparent;
            this.status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.status.ControlBackColor = System.Drawing.Color.LightGray;
            this.status.ControlForeColor = System.Drawing.Color.Black;
            this.status.Location = new System.Drawing.Point(5, 4);
            this.status.Name = "status";
            this.status.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.status.Size = new System.Drawing.Size(50, 160);
            this.status.TabIndex = 31;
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
            this.textMeterLabel.Location = new System.Drawing.Point(61, 140);
            this.textMeterLabel.Name = "textMeterLabel";
            this.textMeterLabel.Size = new System.Drawing.Size(100, 20);
            this.textMeterLabel.TabIndex = 5;
            this.textMeterLabel.TextChanged += new System.EventHandler(this.textMeterLabel_TextChanged);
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
            // spinAttackTime
            // 
            this.spinAttackTime.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.spinAttackTime.Location = new System.Drawing.Point(61, 27);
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
            // spinCompression
            // 
            this.spinCompression.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinCompression.Location = new System.Drawing.Point(61, 82);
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
            this.ClientSize = new System.Drawing.Size(296, 169);
            this.Controls.Add(this.status);
            this.Controls.Add(this.textMeterLabel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.spinReleaseTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.spinAttackTime);
            this.Controls.Add(this.spinThreshold);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.spinCompression);
            this.MinimizeBox = true;
            this.Name = "FormCompLimiter";
            this.ShowInTaskbar = false;
            this.Text = "Comp/Limiter";
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCompression.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar status;
        private ControlSpinEdit spinCompression;
        private ControlSpinEdit spinAttackTime;
        private ControlSpinEdit spinThreshold;
        private ControlSpinEdit spinReleaseTime;
        private ControlTextEdit textMeterLabel;
        private ControlCheckEdit checkBypass;
    }
}
