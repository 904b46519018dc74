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
    #region FormDelayMask
    /// <summary>
    /// Mask editor for a delay preset: one group with a delay-value row and a bypass row.
    /// </summary>
    public class FormDelayMask : FormMaskBase
    {
        DataDelay delay;

        DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

        private System.ComponentModel.IContainer components = null;

        public FormDelayMask()
        {
            InitializeComponent();
        }
        public FormDelayMask(CDataBase presetCoreData) : base(presetCoreData)
        {
            // The cast throws unless the preset data is a DataDelay.
            delay = (DataDelay)presetCoreData;
            InitializeComponent();
            InitUI();
        }
        private void InitUI()
        {
            CMaskAttrGroup group = Mask.AddGroup();
            // Row names match the mask arrays by position, so keep both lists in the same order.
            group.RowNames = new string[] { "Delay Value", "Bypass" };
            group.MaskValuesOrg = new bool[][] { delay.Mask_Delay_Value, delay.Mask_Bypass };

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
            // FormDelayMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDelayMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
    #endregion
}
