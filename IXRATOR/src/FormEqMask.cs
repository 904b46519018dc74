using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Picks which equalizer attributes a preset applies, using two groups: the per-band settings,
    /// and a single Bypass All row.
    /// </summary>
    public class FormEqMask : FormMaskBase
    {
        DataEq eq;
        int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormEqMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// presetCoreData must be a DataEq, or the cast throws.
        /// </summary>
        public FormEqMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            eq = (DataEq)presetCoreData;
            N = eq.N;
            InitializeComponent();
            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            attrGroup.RowNames = new String[] {"Frequency", "Gain", "Bandwidth", "Bypass"};

            // The arrays pair up by position with Frequency, Gain, Bandwidth and Bypass.
            attrGroup.MaskValuesOrg = new bool[][] {
                eq.Mask_Center_Frequence_HZ,
                eq.Mask_Filter_Gain_dB,
                eq.Mask_Bandwidth_octaves,
                eq.Mask_Bypass_Band
            };

            // Bypass All is kept in its own group, apart from the per-band rows.
            CMaskAttrGroup attrGroup2 = Mask.AddGroup();
            attrGroup2.RowNames = new String[] {"Bypass All"};

            attrGroup2.MaskValuesOrg = new bool[][] {
                eq.Mask_Bypass_All
            };

            CreateLayout(Mask);
            Text = Module.ModuleProto.FullName;
            ResumeLayout(false);
        }        

        void SetCheck(int r, int c)
        {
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
            // FormEqMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormEqMask";
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
}
