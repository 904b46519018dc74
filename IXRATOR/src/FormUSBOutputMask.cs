using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormUSBOutputMask : FormMaskBase
    {
        DataUSBOutput output;
        int N;
        /// <summary>
        /// With this constructor, output stays null and InitUI never runs, so no mask group is
        /// built.
        /// </summary>
        public FormUSBOutputMask()
        {
            InitializeComponent();
        }

        public FormUSBOutputMask(CDataBase presetCoreData):base(presetCoreData)
        {
            output = (DataUSBOutput)presetCoreData;
            N = output.N;
            InitializeComponent();

            InitUI();
        }

        void InitUI()
        {
            CMaskAttrGroup attrGroup = Mask.AddGroup();
            attrGroup.ColHead = "Inputs";
            attrGroup.RowNames = new string[] { "Mute", "Level", "Invert" };
            // These arrays must stay in the same order as RowNames. Row 0 is Mute, row 1 is Level
            // and row 2 is Invert.
            attrGroup.MaskValuesOrg = new bool[][]{output.Mask_Output,output.Mask_Output_Level_dB, output.Mask_Inverted};

            CreateLayout(Mask);
            // The dialog title comes from the module's prototype rather than a fixed string.
            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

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

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormUSBOutputMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
