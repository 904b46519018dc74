using DevExpress.XtraBars;
using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormOptions
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.treeOption = new DevExpress.XtraTreeList.TreeList();
            this.optionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabOptions = new DevExpress.XtraTab.XtraTabControl();
            this.pageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.checkLog = new DevExpress.XtraEditors.CheckEdit();
            this.checkEnableToolbarCustomization = new DevExpress.XtraEditors.CheckEdit();
            this.pageDisplay = new DevExpress.XtraTab.XtraTabPage();
            this.checkEnableLineHeader = new DevExpress.XtraEditors.CheckEdit();
            this.checkPortsAlignTopLeft = new DevExpress.XtraEditors.CheckEdit();
            this.pageNetwork = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnSelectNIC = new DevExpress.XtraEditors.SimpleButton();
            this.labelIP = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.treeOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabOptions)).BeginInit();
            this.tabOptions.SuspendLayout();
            this.pageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableToolbarCustomization.Properties)).BeginInit();
            this.pageDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableLineHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPortsAlignTopLeft.Properties)).BeginInit();
            this.pageNetwork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(193, 277);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 27);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // treeOption
            // 
            this.treeOption.ActiveFilterEnabled = false;
            this.treeOption.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.optionColumn});
            this.treeOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeOption.FixedLineWidth = 1;
            this.treeOption.Location = new System.Drawing.Point(3, 3);
            this.treeOption.Name = "treeOption";
            this.treeOption.BeginUnboundLoad();
            this.treeOption.AppendNode(new object[] {
            "General"}, -1);
            this.treeOption.AppendNode(new object[] {
            "Display"}, -1);
            this.treeOption.AppendNode(new object[] {
            "Network"}, -1);
            this.treeOption.EndUnboundLoad();
            this.treeOption.OptionsBehavior.AutoChangeParent = false;
            this.treeOption.OptionsBehavior.AutoSelectAllInEditor = false;
            this.treeOption.OptionsBehavior.Editable = false;
            this.treeOption.OptionsBehavior.ResizeNodes = false;
            this.treeOption.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeOption.OptionsLayout.AddNewColumns = false;
            this.treeOption.OptionsMenu.EnableColumnMenu = false;
            this.treeOption.OptionsMenu.EnableFooterMenu = false;
            this.treeOption.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeOption.OptionsView.AutoWidth = false;
            this.treeOption.OptionsView.ShowColumns = false;
            this.treeOption.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeOption.OptionsView.ShowHorzLines = false;
            this.treeOption.OptionsView.ShowIndicator = false;
            this.treeOption.OptionsView.ShowVertLines = false;
            this.treeOption.Size = new System.Drawing.Size(129, 252);
            this.treeOption.TabIndex = 51;
            this.treeOption.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Dot;
            this.treeOption.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeOption_FocusedNodeChanged);
            // 
            // optionColumn
            // 
            this.optionColumn.Caption = "treeListColumn1";
            this.optionColumn.FieldName = "treeListColumn1";
            this.optionColumn.MinWidth = 52;
            this.optionColumn.Name = "optionColumn";
            this.optionColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.optionColumn.Visible = true;
            this.optionColumn.VisibleIndex = 0;
            this.optionColumn.Width = 123;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(307, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 27);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Cancel";
            // 
            // tabOptions
            // 
            this.tabOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOptions.Location = new System.Drawing.Point(138, 3);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedTabPage = this.pageGeneral;
            this.tabOptions.Size = new System.Drawing.Size(313, 252);
            this.tabOptions.TabIndex = 53;
            this.tabOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageGeneral,
            this.pageDisplay,
            this.pageNetwork});
            // 
            // pageGeneral
            // 
            this.pageGeneral.Controls.Add(this.checkLog);
            this.pageGeneral.Controls.Add(this.checkEnableToolbarCustomization);
            this.pageGeneral.Name = "pageGeneral";
            this.pageGeneral.Size = new System.Drawing.Size(307, 224);
            this.pageGeneral.Text = "General";
            // 
            // checkLog
            // 
            this.checkLog.Location = new System.Drawing.Point(20, 55);
            this.checkLog.Name = "checkLog";
            this.checkLog.Properties.Caption = "Log debug info";
            this.checkLog.Size = new System.Drawing.Size(170, 19);
            this.checkLog.TabIndex = 0;
            this.checkLog.CheckedChanged += new System.EventHandler(this.checkLog_CheckedChanged);
            // 
            // checkEnableToolbarCustomization
            // 
            this.checkEnableToolbarCustomization.Location = new System.Drawing.Point(20, 25);
            this.checkEnableToolbarCustomization.Name = "checkEnableToolbarCustomization";
            this.checkEnableToolbarCustomization.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkEnableToolbarCustomization.Properties.Appearance.Options.UseBackColor = true;
            this.checkEnableToolbarCustomization.Properties.Caption = "Enable toolbar customization";
            this.checkEnableToolbarCustomization.Size = new System.Drawing.Size(170, 19);
            this.checkEnableToolbarCustomization.TabIndex = 1;
            this.checkEnableToolbarCustomization.CheckedChanged += new System.EventHandler(this.checkEnableToolbarCustomization_CheckedChanged);
            // 
            // pageDisplay
            // 
            this.pageDisplay.Controls.Add(this.checkEnableLineHeader);
            this.pageDisplay.Controls.Add(this.checkPortsAlignTopLeft);
            this.pageDisplay.Name = "pageDisplay";
            this.pageDisplay.Size = new System.Drawing.Size(307, 224);
            this.pageDisplay.Text = "Display";
            // 
            // checkEnableLineHeader
            // 
            this.checkEnableLineHeader.Location = new System.Drawing.Point(20, 60);
            this.checkEnableLineHeader.Name = "checkEnableLineHeader";
            this.checkEnableLineHeader.Properties.Caption = "Enable line header";
            this.checkEnableLineHeader.Size = new System.Drawing.Size(170, 19);
            this.checkEnableLineHeader.TabIndex = 2;
            this.checkEnableLineHeader.CheckedChanged += new System.EventHandler(this.checkLinkerHasExtendLine_CheckedChanged);
            // 
            // checkPortsAlignTopLeft
            // 
            this.checkPortsAlignTopLeft.Location = new System.Drawing.Point(20, 25);
            this.checkPortsAlignTopLeft.Name = "checkPortsAlignTopLeft";
            this.checkPortsAlignTopLeft.Properties.Caption = "Ports Align to Top/Left ";
            this.checkPortsAlignTopLeft.Size = new System.Drawing.Size(170, 19);
            this.checkPortsAlignTopLeft.TabIndex = 1;
            this.checkPortsAlignTopLeft.CheckedChanged += new System.EventHandler(this.checkPortsAlignTopLeft_CheckedChanged);
            // 
            // pageNetwork
            // 
            this.pageNetwork.Controls.Add(this.groupControl1);
            this.pageNetwork.Name = "pageNetwork";
            this.pageNetwork.Size = new System.Drawing.Size(307, 224);
            this.pageNetwork.Text = "Network";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnSelectNIC);
            this.groupControl1.Controls.Add(this.labelIP);
            this.groupControl1.Controls.Add(this.labelName);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Location = new System.Drawing.Point(17, 16);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(271, 139);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Default Network Interface Card";
            // 
            // btnSelectNIC
            // 
            this.btnSelectNIC.Location = new System.Drawing.Point(72, 23);
            this.btnSelectNIC.Name = "btnSelectNIC";
            this.btnSelectNIC.Size = new System.Drawing.Size(90, 23);
            this.btnSelectNIC.TabIndex = 1;
            this.btnSelectNIC.Text = "Select NIC...";
            this.btnSelectNIC.Click += new System.EventHandler(this.btnSelectNIC_Click);
            // 
            // labelIP
            // 
            this.labelIP.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelIP.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.labelIP.Location = new System.Drawing.Point(72, 107);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(185, 23);
            this.labelIP.TabIndex = 0;
            // 
            // labelName
            // 
            this.labelName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.labelName.Location = new System.Drawing.Point(72, 57);
            this.labelName.Margin = new System.Windows.Forms.Padding(0);
            this.labelName.Name = "labelName";
            this.labelName.Padding = new System.Windows.Forms.Padding(2);
            this.labelName.Size = new System.Drawing.Size(185, 42);
            this.labelName.TabIndex = 0;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(11, 107);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(52, 13);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "IP Address";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(36, 57);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(27, 13);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Name";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.treeOption, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabOptions, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(454, 258);
            this.tableLayoutPanel1.TabIndex = 54;
            // 
            // FormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(454, 314);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.FormOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabOptions)).EndInit();
            this.tabOptions.ResumeLayout(false);
            this.pageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableToolbarCustomization.Properties)).EndInit();
            this.pageDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableLineHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPortsAlignTopLeft.Properties)).EndInit();
            this.pageNetwork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraTreeList.TreeList treeOption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn optionColumn;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraTab.XtraTabControl tabOptions;
        private DevExpress.XtraTab.XtraTabPage pageGeneral; 
        private DevExpress.XtraEditors.CheckEdit checkLog;
        private DevExpress.XtraEditors.CheckEdit checkEnableToolbarCustomization;
        private DevExpress.XtraTab.XtraTabPage pageNetwork;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelIP;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnSelectNIC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraTab.XtraTabPage pageDisplay;
        private DevExpress.XtraEditors.CheckEdit checkPortsAlignTopLeft;
        private DevExpress.XtraEditors.CheckEdit checkEnableLineHeader;
    }
}
