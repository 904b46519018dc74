using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog that picks which USB input settings a preset covers, one switch per channel for each
    /// of mute, level and invert.
    /// </summary>
    public class FormUSBInputMask : FormMaskBase
    {
        DataUSBInput input;
        int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used by the designer only; input stays null and N stays 0.
        /// </summary>
        public FormUSBInputMask()
        {
            InitializeComponent();
        }
        public FormUSBInputMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            input = (DataUSBInput)presetCoreData;
            N = input.N;

            
            InitializeComponent();
            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();

            attrGroup.ColHead = "Inputs";
            attrGroup.RowNames = new string[] { "Mute", "Level", "Invert" };
            // The order must match RowNames: mute, then level, then invert.
            attrGroup.MaskValuesOrg = new bool[][] {
                                                   input.Mask_Input,
                                                   input.Mask_Input_Level_dB,
                                                   input.Mask_Inverted
                                               };

            CreateLayout(this.Mask);

            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);

        }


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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormUSBInputMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormUSBInputMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
