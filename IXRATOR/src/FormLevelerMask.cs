using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Picks which leveler attributes a preset applies.
    /// </summary>
    public class FormLevelerMask : FormMaskBase
    {
        DataLeveler leveler;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormLevelerMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// presetCoreData must be a DataLeveler, or the cast throws.
        /// </summary>
        public FormLevelerMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            leveler = (DataLeveler)presetCoreData;

            InitializeComponent();
            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            // The order of these names must match the order of the arrays in MaskValuesOrg.
            attrGroup.RowNames = new String[] {"Response Time", "Threshold", "Bypass"};

            attrGroup.MaskValuesOrg = new bool[][] {
                
                leveler.Mask_Response_Time_ms,
                leveler.Mask_Threshold_dB,
                leveler.Mask_Bypass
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
            // FormLevelerMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormLevelerMask";
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
}
