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
    #region FormCompLimiterMask
    /// <summary>
    /// Mask editor for a compressor/limiter preset, shown as one group of five rows.
    /// </summary>
    public class FormCompLimiterMask : FormMaskBase
    {
        DataComplimiter complimiter;

        DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

        private System.ComponentModel.IContainer components = null;

        public FormCompLimiterMask()
        {
            InitializeComponent();
        }
        public FormCompLimiterMask(CDataBase presetCoreData) : base(presetCoreData)
        {
            // The cast throws unless the preset data is a DataComplimiter.
            complimiter = (DataComplimiter)presetCoreData;
            InitializeComponent();
            InitUI();
        }
        private void InitUI()
        {
            CMaskAttrGroup group = Mask.AddGroup();
            // Names and mask arrays pair by position, so reordering one list without the other
            // mislabels the rows.
            group.RowNames = new string[] { "Attack Time", "Release Time", "Compression Ratio", "Threshold", "Bypass" };
            group.MaskValuesOrg = new bool[][] { complimiter.Mask_Attack_Time_ms, complimiter.Mask_Release_Time_ms, complimiter.Mask_Compression_Ratio
                , complimiter.Mask_Threshold_dB, complimiter.Mask_Bypass };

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
            // FormCompLimiterMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCompLimiterMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
    #endregion
}
