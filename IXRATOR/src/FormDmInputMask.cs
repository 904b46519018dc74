using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Picks which input attributes a preset applies. Each row name labels the mask array at the
    /// same position.
    /// </summary>
    public class FormDmInputMask : FormMaskBase
    {
        DataDmInput input;
        int N;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds no mask rows; input and N stay unset.
        /// </summary>
        public FormDmInputMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// presetCoreData must be a DataDmInput, or the cast throws.
        /// </summary>
        public FormDmInputMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            input = (DataDmInput)presetCoreData;
            N = input.N;
            InitializeComponent();
            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            // The order of these names must match the order of the arrays in MaskValuesOrg.
            attrGroup.RowNames = new String[] {"Gain", "Phantom Power", "Mute", "Level", "Inverted"};

            attrGroup.MaskValuesOrg = new bool[][] {
                input.Mask_Input_Gain_dB,
                input.Mask_Phantom_Power,
                input.Mask_Input,
                input.Mask_Input_Level_dB,
                input.Mask_Inverted
            };

            CreateLayout(Mask);
            // With an N of 8 the title reads "GALRELOR Input 8".
            Text = "GALRELOR Input " + N.ToString();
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
            // FormDmInputMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDmInputMask";
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
}
