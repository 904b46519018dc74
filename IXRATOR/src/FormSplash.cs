/*
 * Shows a splash image with a marquee progress bar laid over it. The constructor first runs the
 * designer layout, then sizes the client area to match the image. It then moves the progress bar
 * to a spot tied to the image size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXRATOR
{
    public class FormSplash : DevExpress.XtraSplashScreen.SplashScreen
    {
        private DevExpress.XtraEditors.MarqueeProgressBarControl progress;
        private System.ComponentModel.IContainer components = null;

        public FormSplash()
        {
            InitializeComponent();

            this.SplashImage = Properties.Resources.splash;
            this.ClientSize = this.SplashImage.Size;

            // The bar keeps a 100-pixel margin on each side at a fixed height of 235. For example,
            // a 600-pixel-wide image gives a 400-pixel bar starting at x = 100.
            progress.Size = new Size(this.ClientSize.Width - 200, 12);
            progress.Location = new Point(100, 235);
        }

        public override void ProcessCommand(Enum cmd, Object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progress = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progress
            // 
            this.progress.EditValue = 0;
            this.progress.Location = new System.Drawing.Point(48, 140);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(404, 6);
            this.progress.TabIndex = 5;
            // 
            // FormSplash
            // 
            this.AllowControlsInImageMode = true;
            this.AutoFitImage = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(500, 173);
            this.Controls.Add(this.progress);
            this.Name = "FormSplash";
            this.ShowMode = DevExpress.XtraSplashScreen.ShowMode.Image;
            this.Text = "Welcome";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.LightPink;
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
