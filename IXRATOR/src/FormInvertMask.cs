using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Picks whether a preset applies the invert setting; there is one row with one mask array.
    /// </summary>
    public class FormInvertMask : FormMaskBase
    {
        DataInvert invert;
        int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormInvertMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// presetCoreData must be a DataInvert, or the cast throws.
        /// </summary>
        public FormInvertMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            invert = (DataInvert)presetCoreData;
            N = invert.N;
            InitializeComponent();
            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            attrGroup.RowNames = new String[] {"Invert"};

            attrGroup.MaskValuesOrg = new bool[][] { invert.Mask_Invert };

            CreateLayout(Mask);
            Text = Module.ModuleProto.FullName;
            ResumeLayout(false);
        }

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
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormInvertMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormInvertMask";
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
}
