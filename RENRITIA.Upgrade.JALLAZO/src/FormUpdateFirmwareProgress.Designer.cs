namespace RENRITIA.Upgrade.JALLAZO
{
    partial class FormUpdateFirmwareProgress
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(0, 33);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(254, 38);
            this.label.TabIndex = 2;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 10;
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(10, 12);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(234, 18);
            this.progress.TabIndex = 4;
            // 
            // FormUpdateFirmwareProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 72);
            this.Controls.Add(this.label);
            this.Controls.Add(this.progress);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateFirmwareProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrading Firmware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUpdateFirmwareProgress_FormClosing);
            this.Shown += new System.EventHandler(this.FormUpdateFirmwareProgress_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Timer timer;
        private DevExpress.XtraEditors.ProgressBarControl progress;
    }
}
