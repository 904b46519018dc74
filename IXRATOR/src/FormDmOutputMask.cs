using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Picks which output attributes a preset applies. Each row name labels the mask array at the
    /// same position.
    /// </summary>
    public class FormDmOutputMask : FormMaskBase
    {
        DataDmOutput output;
        int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds no mask rows; output and N stay unset.
        /// </summary>
        public FormDmOutputMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// presetCoreData must be a DataDmOutput, or the cast throws.
        /// </summary>
        public FormDmOutputMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            output = (DataDmOutput)presetCoreData;
            N = output.N;
            InitializeComponent();
            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            // The order of these names must match the order of the arrays in MaskValuesOrg.
            attrGroup.RowNames = new String[] {"Mute", "Level", "Inverted", "Full Scale"};

            attrGroup.MaskValuesOrg = new bool[][] {
                output.Mask_Output,
                output.Mask_Output_Level_dB,
                output.Mask_Inverted,
                output.Mask_Full_Scale_dBu
            };

            CreateLayout(Mask);
            Text = "GALRELOR Output " + N.ToString();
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
            // FormDmOutputMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDmOutputMask";
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
}
