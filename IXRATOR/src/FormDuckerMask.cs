using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Picks which ducker attributes a preset applies. The title comes from the module prototype's
    /// full name.
    /// </summary>
    public class FormDuckerMask : FormMaskBase
    {
        DataDucker ducker;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormDuckerMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// presetCoreData must be a DataDucker, or the cast throws.
        /// </summary>
        public FormDuckerMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            ducker = (DataDucker)presetCoreData;

            InitializeComponent();
            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            // "Sense Level" appears twice because two arrays stand behind it: Mask_Sense_Level and
            // Mask_Sense_Level_dB. There are 14 names and 14 arrays, and they pair up by position.
            attrGroup.RowNames = new String[] { "Input", "Input Level", "Sense Level", 
                    "Sense Level", "Threshold", "Ducking Level", "Attack Time", "Release Time", 
                    "Enable Logic In", "Invert Logic In", "Enable Logic Out", "Invert Logic Out", "Mix Sense", "Bypass" };

            attrGroup.MaskValuesOrg = new bool[][] {
                
                ducker.Mask_Input,
                ducker.Mask_Input_Level_dB,

                ducker.Mask_Sense_Level,
                ducker.Mask_Sense_Level_dB,
                ducker.Mask_Threshold_dB,
                ducker.Mask_Ducking_Level_dB,
                ducker.Mask_Attack_Time_ms,
                ducker.Mask_Release_Time_ms,
                ducker.Mask_Enable_Logic_In,
                ducker.Mask_Invert_Logic_In,
                ducker.Mask_Enable_Logic_Out,
                ducker.Mask_Invert_Logic_Out,
                ducker.Mask_Mix_Sense,
                ducker.Mask_Bypass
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
            // FormDuckerMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDuckerMask";
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
}
