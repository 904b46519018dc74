#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormDeviceProtection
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
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.iEdit = new DevExpress.XtraBars.BarButtonItem();
            this.iLeave = new DevExpress.XtraBars.BarButtonItem();
            this.iRecall = new DevExpress.XtraBars.BarButtonItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.iDelete = new DevExpress.XtraBars.BarButtonItem();
            this.iUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.iRename = new DevExpress.XtraBars.BarButtonItem();
            this.iControlDialog = new DevExpress.XtraBars.BarButtonItem();
            this.iMask = new DevExpress.XtraBars.BarButtonItem();
            this.iScroll = new DevExpress.XtraBars.BarButtonItem();
            this.popPreset = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridUser = new DevExpress.XtraGrid.GridControl();
            this.gridUserView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDeleteUser = new DevExpress.XtraEditors.SimpleButton();
            this.btnResetPassword = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnableProtection = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.btnAddUser = new DevExpress.XtraEditors.SimpleButton();
            this.btnDisableProtection = new DevExpress.XtraEditors.SimpleButton();
            this.groupProtection = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnChangePrivilege = new DevExpress.XtraEditors.SimpleButton();
            this.labelDeviceName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popPreset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUserView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupProtection)).BeginInit();
            this.groupProtection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // barManager1
            // 
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Preset", new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a")),
            new DevExpress.XtraBars.BarManagerCategory("Module", new System.Guid("1a1715c9-6ca7-4aaa-9adb-030ae9dc482e"))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iEdit,
            this.iLeave,
            this.iRecall,
            this.iSave,
            this.iSaveAs,
            this.iDelete,
            this.iUpdate,
            this.iRename,
            this.iControlDialog,
            this.iMask,
            this.iScroll});
            this.barManager1.MaxItemId = 11;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(460, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 286);
            this.barDockControlBottom.Size = new System.Drawing.Size(460, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 286);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(460, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 286);
            // 
            // iEdit
            // 
            this.iEdit.Caption = "Enter Editing Mode";
            this.iEdit.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iEdit.Id = 1;
            this.iEdit.Name = "iEdit";
            // 
            // iLeave
            // 
            this.iLeave.Caption = "Leave Editing Mode";
            this.iLeave.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iLeave.Id = 10;
            this.iLeave.Name = "iLeave";
            // 
            // iRecall
            // 
            this.iRecall.Caption = "Recall";
            this.iRecall.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iRecall.Id = 2;
            this.iRecall.Name = "iRecall";
            // 
            // iSave
            // 
            this.iSave.Caption = "Save";
            this.iSave.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iSave.Id = 3;
            this.iSave.Name = "iSave";
            // 
            // iSaveAs
            // 
            this.iSaveAs.Caption = "Save As";
            this.iSaveAs.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iSaveAs.Id = 4;
            this.iSaveAs.Name = "iSaveAs";
            // 
            // iDelete
            // 
            this.iDelete.Caption = "Delete";
            this.iDelete.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iDelete.Id = 5;
            this.iDelete.Name = "iDelete";
            // 
            // iUpdate
            // 
            this.iUpdate.Caption = "Update to Device";
            this.iUpdate.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iUpdate.Id = 6;
            this.iUpdate.Name = "iUpdate";
            // 
            // iRename
            // 
            this.iRename.Caption = "Rename";
            this.iRename.CategoryGuid = new System.Guid("d805a0de-4e5e-48b5-b68d-0c41d65bbb5a");
            this.iRename.Id = 7;
            this.iRename.Name = "iRename";
            // 
            // iControlDialog
            // 
            this.iControlDialog.Caption = "Open Control Dialog";
            this.iControlDialog.CategoryGuid = new System.Guid("1a1715c9-6ca7-4aaa-9adb-030ae9dc482e");
            this.iControlDialog.Id = 8;
            this.iControlDialog.Name = "iControlDialog";
            // 
            // iMask
            // 
            this.iMask.Caption = "Edit Attributes Mask";
            this.iMask.CategoryGuid = new System.Guid("1a1715c9-6ca7-4aaa-9adb-030ae9dc482e");
            this.iMask.Id = 9;
            this.iMask.Name = "iMask";
            // 
            // iScroll
            // 
            this.iScroll.Caption = "Scroll to Module";
            this.iScroll.CategoryGuid = new System.Guid("1a1715c9-6ca7-4aaa-9adb-030ae9dc482e");
            this.iScroll.Id = 10;
            this.iScroll.Name = "iScroll";
            // 
            // popPreset
            // 
            this.popPreset.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLeave),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRecall, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelete, true)});
            this.popPreset.Manager = this.barManager1;
            this.popPreset.Name = "popPreset";
            // 
            // gridUser
            // 
            this.gridUser.AllowDrop = true;
            this.gridUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gridUser.Location = new System.Drawing.Point(8, 28);
            this.gridUser.MainView = this.gridUserView;
            this.gridUser.Name = "gridUser";
            this.gridUser.Size = new System.Drawing.Size(302, 145);
            this.gridUser.TabIndex = 36;
            this.gridUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridUserView});
            // 
            // gridUserView
            // 
            this.gridUserView.ActiveFilterEnabled = false;
            this.gridUserView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridUserView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridUserView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn5});
            this.gridUserView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridUserView.GridControl = this.gridUser;
            this.gridUserView.Name = "gridUserView";
            this.gridUserView.OptionsBehavior.Editable = false;
            this.gridUserView.OptionsBehavior.ReadOnly = true;
            this.gridUserView.OptionsCustomization.AllowColumnMoving = false;
            this.gridUserView.OptionsCustomization.AllowFilter = false;
            this.gridUserView.OptionsCustomization.AllowGroup = false;
            this.gridUserView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridUserView.OptionsMenu.EnableColumnMenu = false;
            this.gridUserView.OptionsMenu.EnableFooterMenu = false;
            this.gridUserView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridUserView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridUserView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridUserView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridUserView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridUserView.OptionsMenu.ShowSplitItem = false;
            this.gridUserView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridUserView.OptionsView.ShowGroupPanel = false;
            this.gridUserView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridUserView_FocusedRowChanged);
            this.gridUserView.RowCountChanged += new System.EventHandler(this.gridUserView_RowCountChanged);
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "User Name";
            this.gridColumn3.FieldName = "UserName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn3.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.OptionsColumn.AllowShowHide = false;
            this.gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 184;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Privilege";
            this.gridColumn5.FieldName = "Privilege";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn5.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn5.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn5.OptionsColumn.AllowMove = false;
            this.gridColumn5.OptionsColumn.AllowShowHide = false;
            this.gridColumn5.OptionsColumn.AllowSize = false;
            this.gridColumn5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 1;
            this.gridColumn5.Width = 119;
            // 
            // btnDeleteUser
            // 
            this.btnDeleteUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDeleteUser.Enabled = false;
            this.btnDeleteUser.Location = new System.Drawing.Point(322, 57);
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.Size = new System.Drawing.Size(118, 23);
            this.btnDeleteUser.TabIndex = 35;
            this.btnDeleteUser.Text = "Delete User";
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // 
            // btnResetPassword
            // 
            this.btnResetPassword.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnResetPassword.Enabled = false;
            this.btnResetPassword.Location = new System.Drawing.Point(322, 86);
            this.btnResetPassword.Name = "btnChangePassword";
            this.btnResetPassword.Size = new System.Drawing.Size(118, 23);
            this.btnResetPassword.TabIndex = 35;
            this.btnResetPassword.Text = "Reset Password...";
            this.btnResetPassword.Click += new System.EventHandler(this.btnResetPassword_Click);
            // 
            // btnEnableProtection
            // 
            this.btnEnableProtection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnableProtection.Enabled = false;
            this.btnEnableProtection.Location = new System.Drawing.Point(20, 26);
            this.btnEnableProtection.Name = "btnEnableProtection";
            this.btnEnableProtection.Size = new System.Drawing.Size(104, 23);
            this.btnEnableProtection.TabIndex = 35;
            this.btnEnableProtection.Text = "Enable Protection";
            this.btnEnableProtection.Click += new System.EventHandler(this.btnEnableProtection_Click);
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 100000;
            this.toolTipController1.Rounded = true;
            this.toolTipController1.ShowBeak = true;
            // 
            // btnAddUser
            // 
            this.btnAddUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddUser.Enabled = false;
            this.btnAddUser.Location = new System.Drawing.Point(322, 28);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(118, 23);
            this.btnAddUser.TabIndex = 35;
            this.btnAddUser.Text = "Add User...";
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnDisableProtection
            // 
            this.btnDisableProtection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisableProtection.Enabled = false;
            this.btnDisableProtection.Location = new System.Drawing.Point(145, 26);
            this.btnDisableProtection.Name = "btnDisableProtection";
            this.btnDisableProtection.Size = new System.Drawing.Size(104, 23);
            this.btnDisableProtection.TabIndex = 35;
            this.btnDisableProtection.Text = "Disable Protection";
            this.btnDisableProtection.Click += new System.EventHandler(this.btnDisableProtection_Click);
            // 
            // groupProtection
            // 
            this.groupProtection.Controls.Add(this.btnEnableProtection);
            this.groupProtection.Controls.Add(this.btnDisableProtection);
            this.groupProtection.Location = new System.Drawing.Point(10, 33);
            this.groupProtection.Name = "groupProtection";
            this.groupProtection.Size = new System.Drawing.Size(448, 58);
            this.groupProtection.TabIndex = 52;
            this.groupProtection.Text = "Device Protection State: ";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.btnChangePrivilege);
            this.groupControl2.Controls.Add(this.btnResetPassword);
            this.groupControl2.Controls.Add(this.btnAddUser);
            this.groupControl2.Controls.Add(this.btnDeleteUser);
            this.groupControl2.Controls.Add(this.gridUser);
            this.groupControl2.Location = new System.Drawing.Point(10, 103);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(448, 183);
            this.groupControl2.TabIndex = 48;
            this.groupControl2.Text = "Device Users";
            // 
            // btnChangePrivilege
            // 
            this.btnChangePrivilege.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnChangePrivilege.Enabled = false;
            this.btnChangePrivilege.Location = new System.Drawing.Point(322, 115);
            this.btnChangePrivilege.Name = "btnChangePrivilege";
            this.btnChangePrivilege.Size = new System.Drawing.Size(118, 23);
            this.btnChangePrivilege.TabIndex = 35;
            this.btnChangePrivilege.Text = "Change Privilege...";
            this.btnChangePrivilege.Click += new System.EventHandler(this.btnChangePrivilege_Click);
            // 
            // labelDeviceName
            // 
            this.labelDeviceName.AutoSize = true;
            this.labelDeviceName.Location = new System.Drawing.Point(10, 10);
            this.labelDeviceName.Name = "labelDeviceName";
            this.labelDeviceName.Size = new System.Drawing.Size(76, 13);
            this.labelDeviceName.TabIndex = 53;
            this.labelDeviceName.Text = "Device Name: ";
            // 
            // FormDeviceProtection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(460, 286);
            this.Controls.Add(this.labelDeviceName);
            this.Controls.Add(this.groupProtection);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceProtection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Protection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDeviceProtection_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popPreset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUserView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupProtection)).EndInit();
            this.groupProtection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        public DevExpress.XtraGrid.GridControl gridUser;
        private DevExpress.XtraGrid.Views.Grid.GridView gridUserView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.SimpleButton btnDeleteUser;
        private DevExpress.XtraEditors.SimpleButton btnResetPassword;
        private DevExpress.XtraEditors.SimpleButton btnEnableProtection;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem iEdit;
        private DevExpress.XtraBars.BarButtonItem iRecall;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iSaveAs;
        private DevExpress.XtraBars.BarButtonItem iDelete;
        private DevExpress.XtraBars.BarButtonItem iUpdate;
        private DevExpress.XtraBars.BarButtonItem iRename;
        private DevExpress.XtraBars.BarButtonItem iControlDialog;
        private DevExpress.XtraBars.BarButtonItem iMask;
        private DevExpress.XtraBars.BarButtonItem iScroll;
        private DevExpress.XtraBars.PopupMenu popPreset;
        private DevExpress.XtraEditors.SimpleButton btnAddUser;
        private DevExpress.XtraEditors.SimpleButton btnDisableProtection;
        private DevExpress.XtraEditors.GroupControl groupProtection;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraBars.BarButtonItem iLeave;
        private System.Windows.Forms.Label labelDeviceName;
        private DevExpress.XtraEditors.SimpleButton btnChangePrivilege;
    }
}
