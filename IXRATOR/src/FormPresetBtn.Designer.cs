using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormPresetBtn 
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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
            this.SuspendLayout();
            // 
            // scrollControl
            // 
            this.scrollControl.Size = new System.Drawing.Size(167, 66);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormPresetBtn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(167, 66);
            this.MinimizeBox = true;
            this.Name = "FormPresetBtn";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
        private LabelControl labelNoHead;
        private LabelControl labelComboHead;
        private BackstageViewItemSeparator backstageViewItemSeparator1;
    }
}
