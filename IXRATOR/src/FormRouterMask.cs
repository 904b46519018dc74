/*
 * Builds a fixed-size dialog that lists one mask row per router input. The data constructor passes
 * the preset data to the base form, casts it to DataRouter and runs the designer layout. InitUI
 * then adds a single group whose row count comes from router.N and hands the mask to CreateLayout.
 * The parameterless constructor only runs the designer layout.
 */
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



namespace IXRATOR
{
    /// <summary>
    /// RouterCore Attributes
    /// </summary>
    public class FormRouterMask : FormMaskBase
    {
        private DataRouter router;

        #region Design Members Declaration
        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Used by the forms designer. It skips InitUI and leaves router null.
        /// </summary>
        public FormRouterMask()//帮助设计器的
        {
            InitializeComponent();
        }

        /// <summary>
        /// New Form by "Designer"
        /// </summary>
        public FormRouterMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            // Any type other than DataRouter throws InvalidCastException. A null passes the cast
            // and fails when InitUI reads N.
            this.router = (DataRouter)presetCoreData;

            InitializeComponent();

            InitUI();
        }
        #endregion

        #region Construct Module-Dependent GUI Objects
        private void InitUI()
        {
            CMaskAttrGroup grp = Mask.AddGroup();
            // Rows are numbered from one: with N = 3 the names are Input 1, Input 2 and Input 3.
            // An N of zero leaves the array empty.
            grp.RowNames = new string[router.N];
            for (int i = 0; i < router.N; i++)
                grp.RowNames[i] = "Input " + (i + 1).ToString();

            //创建布局
            CreateLayout(Mask);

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
            this.Name = "FormRouterMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
