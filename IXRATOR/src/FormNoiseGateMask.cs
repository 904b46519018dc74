using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using RENRITIA.DrawLib;



#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// NoiseGateCore Attributes
    /// </summary>
    public class FormNoiseGateMask : FormMaskBase
    {
        private DataNoiseGate noiseGate;

        #region Design Members Declaration
        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor for the forms designer only. It skips InitUI and leaves
        /// noiseGate null.
        /// </summary>
        public FormNoiseGateMask()//帮助设计器的
        {
            InitializeComponent();
        }

        /// <summary>
        /// New Form by "Designer"
        /// </summary>
        public FormNoiseGateMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            // Any type other than DataNoiseGate throws InvalidCastException here. A null passes
            // the cast and fails later inside InitUI.
            this.noiseGate = (DataNoiseGate)presetCoreData;

            InitializeComponent();

            // base(presetCoreData) has already run, so whatever the base sets from the data is
            // ready before the grid is built.
            InitUI();
        }
        #endregion

        #region Construct Module-Dependent GUI Objects
        private void InitUI()
        {
            CMaskAttrGroup grp = Mask.AddGroup();
            // Each of the four names pairs with the mask array at the same index below. Adding or
            // reordering a setting means editing both lists together.
            grp.RowNames = new string[] 
            {
                "Attack Time", "Release Time", 
                "Threshold", "Bypass" 
            };
            grp.MaskValuesOrg = new bool[][]
            {
                noiseGate.Mask_Attack_Time_ms, noiseGate.Mask_Release_Time_ms,
                noiseGate.Mask_Threshold_dB, noiseGate.Mask_Bypass
            };

            //创建布局
            CreateLayout(Mask);

            // The dialog title is the block's full prototype name.
            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);
        }
        #endregion

        #region  Designer generated code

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
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormNoiseGateMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
