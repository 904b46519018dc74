namespace IXRATOR
{
    partial class ControlStatus
    {
        private System.ComponentModel.IContainer components = null;
        public DevExpress.XtraEditors.ProgressBarControl Progress;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label1;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Progress
            // 
            this.Progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.Progress.Location = new System.Drawing.Point(7, 8);
            this.Progress.Name = "Progress";
            this.Progress.Properties.Appearance.BackColor = System.Drawing.Color.Black;
            this.Progress.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.Progress.Properties.EndColor = System.Drawing.Color.White;
            this.Progress.Properties.Maximum = 36;
            this.Progress.Properties.Minimum = -64;
            this.Progress.Properties.PercentView = false;
            this.Progress.Properties.ProgressKind = DevExpress.XtraEditors.Controls.ProgressKind.Vertical;
            this.Progress.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.Progress.Properties.StartColor = System.Drawing.Color.Black;
            this.Progress.Size = new System.Drawing.Size(22, 206);
            this.Progress.TabIndex = 3;
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.Location = new System.Drawing.Point(-10, 222);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(57, 18);
            this.labelStatus.TabIndex = 2;
            this.labelStatus.Text = "-100.00";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(-1, 220);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.TabIndex = 4;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ControlStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Progress);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ControlStatus";
            this.Size = new System.Drawing.Size(54, 239);
            this.Resize += new System.EventHandler(this.ControlStatus_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.Progress.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
