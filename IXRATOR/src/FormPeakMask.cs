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
    /// PeakCore Attributes
    /// </summary>
    public class FormPeakMask : FormMaskBase
    {
        private DataPeak peak;

        #region Design Members Declaration
        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor for the forms designer only. It skips InitUI and leaves peak
        /// null.
        /// </summary>
        public FormPeakMask()//帮助设计器的
        {
            InitializeComponent();
        }

        /// <summary>
        /// New Form by "Designer"
        /// </summary>
        public FormPeakMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            // Any type other than DataPeak throws InvalidCastException. A null passes the cast and
            // fails inside InitUI.
            this.peak = (DataPeak)presetCoreData;

            InitializeComponent();

            InitUI();
        }
        #endregion

        #region Construct Module-Dependent GUI Objects
        private void InitUI()
        {
            CMaskAttrGroup grp = Mask.AddGroup();
            // The three names pair by index with the three mask arrays below, so both lists change
            // together.
            grp.RowNames = new string[] 
            {
                "Hold Time", "Peak Hold", "Indefinite Peak Hold"

            };
            grp.MaskValuesOrg = new bool[][]
            {
                peak.Mask_Hold_Time_ms, peak.Mask_Peak_Hold, peak.Mask_Indefinite_Peak_Hold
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
            this.Name = "FormPeakMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
