#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraBars.Ribbon;

    public class FormCrossoverMask : FormMaskBase
    {
        #region Staff

        DataCrossover crossover;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #endregion

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormCrossoverMask()
        {
            InitializeComponent();
        }

        public FormCrossoverMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            crossover = (DataCrossover)presetCoreData;
            InitializeComponent();
            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup group1 = Mask.AddGroup();
            group1.RowNames = new string[] { "Output Mute", "Output Level", "Output Inverted" };
            group1.MaskValuesOrg = new bool[][] { crossover.Mask_Output, 
                                                 crossover.Mask_Output_Level_dB, 
                                                 crossover.Mask_Output_Polarity };
            group1.ColHead = "Outputs";
            if (crossover.Ways == 2)
                group1.ColNames = new string[] { "L", "H" };
            else if (crossover.Ways == 3)
                group1.ColNames = new string[] { "L", "M", "H" };
            else
                group1.ColNames = new string[] { "L", "LM","MH","H" };
            

            CMaskAttrGroup group2 = Mask.AddGroup();
            group2.RowNames = new string[] { "Cutoff Freq", "Filter Type Slope" };
            group2.MaskValuesOrg = new bool[][] { crossover.Mask_Cutoff_Frequency, 
                                                 crossover.Mask_Filter_Type_Slope };
            if (crossover.Ways == 2)
                group2.ColNames = new string[] { "L-LP", "H-HP" };
            else if (crossover.Ways == 3)
                group2.ColNames = new string[] { "L-LP", "M-HP", "M-LP", "H-HP" };
            else
                group2.ColNames = new string[] { "L-LP", "LM-HP", "LM-LP", "MH-HP", "MH-LP", "H-HP" };

            CMaskAttrGroup group3 = Mask.AddGroup();
            group3.RowNames = new string[] { "Input Mute", "Input Level", "Synchronize" };
            group3.MaskValuesOrg = new bool[][] { crossover.Mask_Input, 
                                                 crossover.Mask_Input_Level_dB, 
                                                 crossover.Mask_Synchronize_crossovers };
            group3.ColHead = "Inputs";


            this.CreateLayout(this.Mask);
            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);

        }
        #endregion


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
            // FormCrossoverMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCrossoverMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
