using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Picks which high/low-pass filter attributes a preset applies.
    /// </summary>
    public class FormHighLowPassMask : FormMaskBase
    {
        DataHighLowPass pass;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormHighLowPassMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// presetCoreData must be a DataHighLowPass, or the cast throws.
        /// </summary>
        public FormHighLowPassMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            pass = (DataHighLowPass)presetCoreData;

            InitializeComponent();
            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            // The order of these names must match the order of the arrays in MaskValuesOrg.
            attrGroup.RowNames = new String[] { "Frequency", "Filter Type Slope",  "Bypass" };

            attrGroup.MaskValuesOrg = new bool[][] {
                
                pass.Mask_Cutoff_Frequency,
                pass.Mask_Filter_Type_Slope,
                pass.Mask_Bypass
            };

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
            // FormHighLowPassMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormHighLowPassMask";
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
}
