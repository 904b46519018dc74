namespace IXRATOR
{
    partial class FormUpdateFirmware
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.editFile = new DevExpress.XtraEditors.ButtonEdit();
            this.groupDevice = new DevExpress.XtraEditors.GroupControl();
            this.treeDevice = new DevExpress.XtraTreeList.TreeList();
            this.deviceColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.deviceVerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupFile = new DevExpress.XtraEditors.GroupControl();
            this.btnValidate = new DevExpress.XtraEditors.SimpleButton();
            this.treeFile = new DevExpress.XtraTreeList.TreeList();
            this.fileColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.fileVerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.editFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDevice)).BeginInit();
            this.groupDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFile)).BeginInit();
            this.groupFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFile)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(63, 227);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(93, 31);
            this.btnUpdate.TabIndex = 28;
            this.btnUpdate.Text = "Upgrade";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Location";
            // 
            // editFile
            // 
            this.editFile.Location = new System.Drawing.Point(58, 27);
            this.editFile.Name = "editFile";
            this.editFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editFile.Size = new System.Drawing.Size(266, 20);
            this.editFile.TabIndex = 30;
            this.editFile.ToolTip = "Browse";
            this.editFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editFile_ButtonClick);
            this.editFile.TextChanged += new System.EventHandler(this.editFile_TextChanged);
            this.editFile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.editFile_KeyUp);
            // 
            // groupDevice
            // 
            this.groupDevice.Controls.Add(this.treeDevice);
            this.groupDevice.Location = new System.Drawing.Point(12, 12);
            this.groupDevice.Name = "groupDevice";
            this.groupDevice.Size = new System.Drawing.Size(356, 129);
            this.groupDevice.TabIndex = 49;
            this.groupDevice.Text = "Device ID:";
            // 
            // treeDevice
            // 
            this.treeDevice.ActiveFilterEnabled = false;
            this.treeDevice.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.deviceColumn,
            this.deviceVerColumn});
            this.treeDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeDevice.FixedLineWidth = 1;
            this.treeDevice.Location = new System.Drawing.Point(2, 26);
            this.treeDevice.Name = "treeDevice";
            this.treeDevice.BeginUnboundLoad();
            this.treeDevice.AppendNode(new object[] {
            "Firmware Version",
            ""}, -1);
            this.treeDevice.AppendNode(new object[] {
            "AEC-DSP Version",
            ""}, 0);
            this.treeDevice.AppendNode(new object[] {
            "PP-DSP Version",
            ""}, 0);
            this.treeDevice.AppendNode(new object[] {
            "FPGA Version",
            ""}, 0);
            this.treeDevice.AppendNode(new object[] {
            "MCU Version",
            ""}, 0);
            this.treeDevice.EndUnboundLoad();
            this.treeDevice.OptionsBehavior.AllowCopyToClipboard = false;
            this.treeDevice.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeDevice.OptionsBehavior.AutoChangeParent = false;
            this.treeDevice.OptionsBehavior.AutoSelectAllInEditor = false;
            this.treeDevice.OptionsBehavior.Editable = false;
            this.treeDevice.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeDevice.OptionsLayout.AddNewColumns = false;
            this.treeDevice.OptionsMenu.EnableColumnMenu = false;
            this.treeDevice.OptionsMenu.EnableFooterMenu = false;
            this.treeDevice.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeDevice.OptionsView.EnableAppearanceEvenRow = true;
            this.treeDevice.OptionsView.EnableAppearanceOddRow = true;
            this.treeDevice.OptionsView.ShowButtons = false;
            this.treeDevice.OptionsView.ShowColumns = false;
            this.treeDevice.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeDevice.OptionsView.ShowIndicator = false;
            this.treeDevice.OptionsView.ShowRoot = false;
            this.treeDevice.Size = new System.Drawing.Size(352, 101);
            this.treeDevice.TabIndex = 51;
            // 
            // deviceColumn
            // 
            this.deviceColumn.Caption = "treeListColumn1";
            this.deviceColumn.FieldName = "treeListColumn1";
            this.deviceColumn.MinWidth = 52;
            this.deviceColumn.Name = "deviceColumn";
            this.deviceColumn.Visible = true;
            this.deviceColumn.VisibleIndex = 0;
            // 
            // deviceVerColumn
            // 
            this.deviceVerColumn.Caption = "treeListColumn2";
            this.deviceVerColumn.FieldName = "treeListColumn2";
            this.deviceVerColumn.Name = "deviceVerColumn";
            this.deviceVerColumn.Visible = true;
            this.deviceVerColumn.VisibleIndex = 1;
            // 
            // groupFile
            // 
            this.groupFile.Controls.Add(this.btnValidate);
            this.groupFile.Controls.Add(this.treeFile);
            this.groupFile.Controls.Add(this.editFile);
            this.groupFile.Controls.Add(this.label2);
            this.groupFile.Location = new System.Drawing.Point(12, 159);
            this.groupFile.Name = "groupFile";
            this.groupFile.Size = new System.Drawing.Size(356, 56);
            this.groupFile.TabIndex = 50;
            this.groupFile.Text = "Firmware File";
            // 
            // btnValidate
            // 
            this.btnValidate.Image = global::IXRATOR.Properties.Resources.validate;
            this.btnValidate.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnValidate.Location = new System.Drawing.Point(329, 25);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(21, 23);
            this.btnValidate.TabIndex = 52;
            this.btnValidate.ToolTip = "Validate";
            this.btnValidate.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // treeFile
            // 
            this.treeFile.ActiveFilterEnabled = false;
            this.treeFile.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.fileColumn,
            this.fileVerColumn});
            this.treeFile.FixedLineWidth = 1;
            this.treeFile.Location = new System.Drawing.Point(5, 53);
            this.treeFile.Name = "treeFile";
            this.treeFile.BeginUnboundLoad();
            this.treeFile.AppendNode(new object[] {
            "Firmware Version",
            ""}, -1);
            this.treeFile.AppendNode(new object[] {
            "AEC-DSP Version",
            ""}, 0);
            this.treeFile.AppendNode(new object[] {
            "PP-DSP Version",
            ""}, 0);
            this.treeFile.AppendNode(new object[] {
            "FPGA Version",
            ""}, 0);
            this.treeFile.AppendNode(new object[] {
            "MCU Version",
            ""}, 0);
            this.treeFile.EndUnboundLoad();
            this.treeFile.OptionsBehavior.AllowCopyToClipboard = false;
            this.treeFile.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeFile.OptionsBehavior.AutoChangeParent = false;
            this.treeFile.OptionsBehavior.AutoSelectAllInEditor = false;
            this.treeFile.OptionsBehavior.Editable = false;
            this.treeFile.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeFile.OptionsLayout.AddNewColumns = false;
            this.treeFile.OptionsMenu.EnableColumnMenu = false;
            this.treeFile.OptionsMenu.EnableFooterMenu = false;
            this.treeFile.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeFile.OptionsView.ShowColumns = false;
            this.treeFile.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeFile.OptionsView.ShowIndicator = false;
            this.treeFile.OptionsView.ShowRoot = false;
            this.treeFile.Size = new System.Drawing.Size(346, 101);
            this.treeFile.TabIndex = 51;
            this.treeFile.Visible = false;
            // 
            // fileColumn
            // 
            this.fileColumn.Caption = "treeListColumn1";
            this.fileColumn.FieldName = "treeListColumn1";
            this.fileColumn.MinWidth = 52;
            this.fileColumn.Name = "fileColumn";
            this.fileColumn.Visible = true;
            this.fileColumn.VisibleIndex = 0;
            // 
            // fileVerColumn
            // 
            this.fileVerColumn.Caption = "treeListColumn2";
            this.fileVerColumn.FieldName = "treeListColumn2";
            this.fileVerColumn.Name = "fileVerColumn";
            this.fileVerColumn.Visible = true;
            this.fileVerColumn.VisibleIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(222, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 31);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormUpdateFirmware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(379, 270);
            this.Controls.Add(this.groupFile);
            this.Controls.Add(this.groupDevice);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateFirmware";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Firmware";
            this.Load += new System.EventHandler(this.FormUpdateFirmware_Load);
            ((System.ComponentModel.ISupportInitialize)(this.editFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDevice)).EndInit();
            this.groupDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFile)).EndInit();
            this.groupFile.ResumeLayout(false);
            this.groupFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFile)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ButtonEdit editFile;
        private DevExpress.XtraEditors.GroupControl groupDevice;
        private DevExpress.XtraTreeList.TreeList treeDevice;
        private DevExpress.XtraTreeList.Columns.TreeListColumn deviceColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn deviceVerColumn;
        private DevExpress.XtraEditors.GroupControl groupFile;
        private DevExpress.XtraTreeList.TreeList treeFile;
        private DevExpress.XtraTreeList.Columns.TreeListColumn fileColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn fileVerColumn;
        private DevExpress.XtraEditors.SimpleButton btnValidate;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
