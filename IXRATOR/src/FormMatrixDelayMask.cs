using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    #region FormMatrixDelayMask
    /// <summary>
    /// Mask editor for a matrix preset with four groups: Inputs, Outputs, Levels and Delays. Each
    /// group pairs row names with one mask array per row.
    /// </summary>
    public class FormMatrixDelayMask : FormMaskBase
    {
        DataMatrix matrix;
        int N;

        DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

        private System.ComponentModel.IContainer components = null;

        public FormMatrixDelayMask()
        {
            InitializeComponent();
        }
        public FormMatrixDelayMask(CDataBase presetCoreData):base(presetCoreData)
        {
            matrix = (DataMatrix)presetCoreData;
            // N is taken from the matrix and sets the row count of Levels and Delays.
            // Mask_Level_dB and Mask_Delay must hold N entries to line up with those names.
            N = matrix.N;
            InitializeComponent();
            InitUI();
        }
        private void InitUI()
        {
            //Inputs
            CMaskAttrGroup groupInput = Mask.AddGroup();
            groupInput.ColHead = "Inputs";
            groupInput.RowNames = new string[] { "Mute In", "Level In" };
            groupInput.MaskValuesOrg = new bool[][] { matrix.Mask_Input_I, matrix.Mask_Input_I_Level_dB };
            //Outputs
            CMaskAttrGroup groupOutput = Mask.AddGroup();
            groupOutput.ColHead = "Outputs";
            groupOutput.RowNames = new string[] { "Mute Out", "Level Out" };
            groupOutput.MaskValuesOrg = new bool[][] { matrix.Mask_Output_I, matrix.Mask_Output_I_Level_dB };
            //Levels
            CMaskAttrGroup groupLevel = Mask.AddGroup();
            groupLevel.ColHead = "Levels";
            groupLevel.RowNames = new string[N];
            for (int i = 0; i < N; i++)
                groupLevel.RowNames[i] = "Input " + (i + 1).ToString();
            groupLevel.MaskValuesOrg = matrix.Mask_Level_dB;
            //Delays
            CMaskAttrGroup groupDelay = Mask.AddGroup();
            groupDelay.ColHead = "Delays";
            groupDelay.RowNames = new string[N];
            for (int i = 0; i < N; i++)
                groupDelay.RowNames[i] = "Input " + (i + 1).ToString();
            groupDelay.MaskValuesOrg = matrix.Mask_Delay;
       
            CreateLayout(Mask);
            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);
        }

        #region Component Designer generated code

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
            // FormMatrixDelayMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormMatrixDelayMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion





    }
    #endregion
}
