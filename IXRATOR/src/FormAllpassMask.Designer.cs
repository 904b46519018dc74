#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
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

    public class FormAllpassMask : FormMaskBase
    {
        #region Staff

        DataAllPass allPass;

        int N;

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
        public FormAllpassMask()
        {
            InitializeComponent();
        }

        public FormAllpassMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            allPass = (DataAllPass)presetCoreData;
            N = allPass.N;
            InitializeComponent();
            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup group1 = Mask.AddGroup();
            group1.RowNames = new string[] { "Frequency", "Bandwidth", "Bypass" };
            group1.MaskValuesOrg = new bool[][] { allPass.Mask_Center_Frequence_HZ, 
                                                 allPass.Mask_Bandwidth_octaves, 
                                                 allPass.Mask_Bypass_Band };

            CMaskAttrGroup group2 = Mask.AddGroup();
            group2.RowNames = new string[] { "Bypass All" };
            group2.MaskValuesOrg = new bool[][] { 
                                                  allPass.Mask_Bypass_All};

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
            // FormAllpassMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormAllpassMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
