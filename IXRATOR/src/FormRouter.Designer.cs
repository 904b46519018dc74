#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormRouter
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRouter));
            this.tlpBackgrand = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gridMain = new DevExpress.XtraGrid.GridControl();
            this.gridPresetView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelOutHead = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.hScrollBar1 = new DevExpress.XtraEditors.HScrollBar();
            this.vScrollBar1 = new DevExpress.XtraEditors.VScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.popCrossPoint)).BeginInit();
            this.scrollControl.SuspendLayout();
            this.tlpBackgrand.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPresetView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollControl
            // 
            this.scrollControl.Controls.Add(this.tlpBackgrand);
            this.scrollControl.Size = new System.Drawing.Size(770, 454);
            // 
            // tlpBackgrand
            // 
            this.tlpBackgrand.ColumnCount = 2;
            this.tlpBackgrand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBackgrand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tlpBackgrand.Controls.Add(this.tlpMain, 0, 0);
            this.tlpBackgrand.Controls.Add(this.hScrollBar1, 0, 1);
            this.tlpBackgrand.Controls.Add(this.vScrollBar1, 1, 0);
            this.tlpBackgrand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBackgrand.Location = new System.Drawing.Point(0, 0);
            this.tlpBackgrand.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.tlpBackgrand.Name = "tlpBackgrand";
            this.tlpBackgrand.RowCount = 2;
            this.tlpBackgrand.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBackgrand.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBackgrand.Size = new System.Drawing.Size(770, 454);
            this.tlpBackgrand.TabIndex = 35;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.panel4, 1, 1);
            this.tlpMain.Controls.Add(this.tableLayoutPanel1, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(1, 3);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(747, 428);
            this.tlpMain.TabIndex = 32;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.gridMain);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 26);
            this.panel4.Margin = new System.Windows.Forms.Padding(1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(743, 401);
            this.panel4.TabIndex = 35;
            // 
            // gridMain
            // 
            this.gridMain.AllowDrop = true;
            this.gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.gridMain.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridMain.Location = new System.Drawing.Point(0, 0);
            this.gridMain.MainView = this.gridPresetView;
            this.gridMain.Name = "gridMain";
            this.gridMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit5});
            this.gridMain.Size = new System.Drawing.Size(741, 399);
            this.gridMain.TabIndex = 29;
            this.gridMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridPresetView,
            this.gridView1});
            // 
            // gridPresetView
            // 
            this.gridPresetView.ActiveFilterEnabled = false;
            this.gridPresetView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridPresetView.GridControl = this.gridMain;
            this.gridPresetView.Name = "gridPresetView";
            this.gridPresetView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridPresetView.OptionsBehavior.Editable = false;
            this.gridPresetView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridPresetView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridPresetView.OptionsBehavior.ReadOnly = true;
            this.gridPresetView.OptionsCustomization.AllowColumnMoving = false;
            this.gridPresetView.OptionsCustomization.AllowFilter = false;
            this.gridPresetView.OptionsCustomization.AllowGroup = false;
            this.gridPresetView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridPresetView.OptionsMenu.EnableFooterMenu = false;
            this.gridPresetView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridPresetView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
            this.gridPresetView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridPresetView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridPresetView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridPresetView.OptionsMenu.ShowSplitItem = false;
            this.gridPresetView.OptionsNavigation.AutoMoveRowFocus = false;
            this.gridPresetView.OptionsNavigation.UseOfficePageNavigation = false;
            this.gridPresetView.OptionsNavigation.UseTabKey = false;
            this.gridPresetView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridPresetView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridPresetView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridPresetView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridPresetView.OptionsView.ShowColumnHeaders = false;
            this.gridPresetView.OptionsView.ShowGroupPanel = false;
            this.gridPresetView.OptionsView.ShowIndicator = false;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Caption = "Check";
            this.repositoryItemCheckEdit3.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit3.PictureChecked")));
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridMain;
            this.gridView1.Name = "gridView1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelOutHead, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(743, 25);
            this.tableLayoutPanel1.TabIndex = 37;
            // 
            // labelOutHead
            // 
            this.labelOutHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOutHead.Location = new System.Drawing.Point(4, 1);
            this.labelOutHead.Name = "labelOutHead";
            this.labelOutHead.Size = new System.Drawing.Size(24, 23);
            this.labelOutHead.TabIndex = 36;
            this.labelOutHead.Text = "In";
            this.labelOutHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(35, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(704, 23);
            this.label1.TabIndex = 36;
            this.label1.Text = "Out";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hScrollBar1.Location = new System.Drawing.Point(3, 435);
            this.hScrollBar1.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(747, 18);
            this.hScrollBar1.TabIndex = 30;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vScrollBar1.Location = new System.Drawing.Point(752, 1);
            this.vScrollBar1.Margin = new System.Windows.Forms.Padding(1);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 432);
            this.vScrollBar1.TabIndex = 31;
            // 
            // FormRouter_XB
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(770, 454);
            this.Name = "FormRouter_XB";
            this.Load += new System.EventHandler(this.FormRouter_XB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.popCrossPoint)).EndInit();
            this.scrollControl.ResumeLayout(false);
            this.tlpBackgrand.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPresetView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        private System.Windows.Forms.TableLayoutPanel tlpBackgrand;
        private DevExpress.XtraEditors.HScrollBar hScrollBar1;
        private DevExpress.XtraEditors.VScrollBar vScrollBar1;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraGrid.GridControl gridMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gridPresetView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelOutHead;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
