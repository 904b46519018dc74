using System;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Node;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    partial class FormDanteInParameter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDanteInParameter));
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
            this.btnAddSel = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnRmAll = new DevExpress.XtraEditors.SimpleButton();
            this.gridExclude = new DevExpress.XtraGrid.GridControl();
            this.gridViewExclude = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridInclude = new DevExpress.XtraGrid.GridControl();
            this.gridViewInclude = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.labelExclude = new DevExpress.XtraEditors.LabelControl();
            this.labelInclude = new DevExpress.XtraEditors.LabelControl();
            this.popModule = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popExcludeModule = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnRmSel = new DevExpress.XtraEditors.SimpleButton();
            this.split = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupModules = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMask = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popExcludeModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupModules)).BeginInit();
            this.groupModules.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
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
            this.barDockControlTop.Size = new System.Drawing.Size(559, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 393);
            this.barDockControlBottom.Size = new System.Drawing.Size(559, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 393);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(559, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 393);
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
            // btnAddSel
            // 
            this.btnAddSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddSel.Enabled = false;
            this.btnAddSel.Location = new System.Drawing.Point(3, 107);
            this.btnAddSel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnAddSel.Name = "btnAddSel";
            this.btnAddSel.Size = new System.Drawing.Size(63, 27);
            this.btnAddSel.TabIndex = 29;
            this.btnAddSel.Text = "Add Sel ->";
            this.btnAddSel.Click += new System.EventHandler(this.btnAddSel_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddAll.Enabled = false;
            this.btnAddAll.Location = new System.Drawing.Point(3, 134);
            this.btnAddAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(63, 27);
            this.btnAddAll.TabIndex = 29;
            this.btnAddAll.Text = "Add All >>";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRmAll
            // 
            this.btnRmAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRmAll.Enabled = false;
            this.btnRmAll.Location = new System.Drawing.Point(3, 198);
            this.btnRmAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnRmAll.Name = "btnRmAll";
            this.btnRmAll.Size = new System.Drawing.Size(63, 27);
            this.btnRmAll.TabIndex = 29;
            this.btnRmAll.Text = "<< Rm All";
            this.btnRmAll.Click += new System.EventHandler(this.btnRmAll_Click);
            // 
            // gridExclude
            // 
            this.gridExclude.AllowDrop = true;
            this.gridExclude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExclude.Location = new System.Drawing.Point(2, 3);
            this.gridExclude.MainView = this.gridViewExclude;
            this.gridExclude.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gridExclude.Name = "gridExclude";
            this.gridExclude.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridExclude.Size = new System.Drawing.Size(235, 333);
            this.gridExclude.TabIndex = 28;
            this.gridExclude.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewExclude});
            this.gridExclude.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridExclude_DragDrop);
            this.gridExclude.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridExclude_DragEnter);
            // 
            // gridViewExclude
            // 
            this.gridViewExclude.ActiveFilterEnabled = false;
            this.gridViewExclude.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn3});
            this.gridViewExclude.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewExclude.GridControl = this.gridExclude;
            this.gridViewExclude.Name = "gridViewExclude";
            this.gridViewExclude.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewExclude.OptionsBehavior.Editable = false;
            this.gridViewExclude.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridViewExclude.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridViewExclude.OptionsBehavior.ReadOnly = true;
            this.gridViewExclude.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewExclude.OptionsCustomization.AllowFilter = false;
            this.gridViewExclude.OptionsCustomization.AllowGroup = false;
            this.gridViewExclude.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewExclude.OptionsMenu.EnableFooterMenu = false;
            this.gridViewExclude.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewExclude.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewExclude.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewExclude.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewExclude.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewExclude.OptionsMenu.ShowSplitItem = false;
            this.gridViewExclude.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewExclude.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewExclude.OptionsSelection.MultiSelect = true;
            this.gridViewExclude.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewExclude.OptionsView.ShowGroupPanel = false;
            this.gridViewExclude.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewExclude_RowClick);
            this.gridViewExclude.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewExclude_RowStyle);
            this.gridViewExclude.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewExclude_PopupMenuShowing);
            this.gridViewExclude.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewExcludel_SelectionChanged);
            this.gridViewExclude.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewExclude_MouseDown);
            this.gridViewExclude.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewExclude_MouseMove);
            this.gridViewExclude.DoubleClick += new System.EventHandler(this.gridViewExclude_DoubleClick);
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Module ID";
            this.gridColumn2.FieldName = "ModuleID";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn2.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn2.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn2.OptionsColumn.AllowMove = false;
            this.gridColumn2.OptionsColumn.AllowShowHide = false;
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 60;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Module Label";
            this.gridColumn3.FieldName = "ModuleLabel";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn3.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn3.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.OptionsColumn.AllowShowHide = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 157;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridInclude
            // 
            this.gridInclude.AllowDrop = true;
            this.gridInclude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInclude.Location = new System.Drawing.Point(316, 3);
            this.gridInclude.MainView = this.gridViewInclude;
            this.gridInclude.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gridInclude.Name = "gridInclude";
            this.gridInclude.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gridInclude.Size = new System.Drawing.Size(235, 333);
            this.gridInclude.TabIndex = 28;
            this.gridInclude.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewInclude});
            this.gridInclude.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridInclude_DragDrop);
            this.gridInclude.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridInclude_DragEnter);
            // 
            // gridViewInclude
            // 
            this.gridViewInclude.ActiveFilterEnabled = false;
            this.gridViewInclude.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn4,
            this.gridColumn5});
            this.gridViewInclude.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewInclude.GridControl = this.gridInclude;
            this.gridViewInclude.Name = "gridViewInclude";
            this.gridViewInclude.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewInclude.OptionsBehavior.Editable = false;
            this.gridViewInclude.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridViewInclude.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridViewInclude.OptionsBehavior.ReadOnly = true;
            this.gridViewInclude.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewInclude.OptionsCustomization.AllowFilter = false;
            this.gridViewInclude.OptionsCustomization.AllowGroup = false;
            this.gridViewInclude.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewInclude.OptionsMenu.EnableFooterMenu = false;
            this.gridViewInclude.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewInclude.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewInclude.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewInclude.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewInclude.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewInclude.OptionsMenu.ShowSplitItem = false;
            this.gridViewInclude.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewInclude.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewInclude.OptionsSelection.MultiSelect = true;
            this.gridViewInclude.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewInclude.OptionsView.ShowGroupPanel = false;
            this.gridViewInclude.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewInclude_RowClick);
            this.gridViewInclude.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewInclude_RowStyle);
            this.gridViewInclude.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewInclude_PopupMenuShowing);
            this.gridViewInclude.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewInclude_SelectionChanged);
            this.gridViewInclude.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewInclude_MouseDown);
            this.gridViewInclude.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewInclude_MouseMove);
            this.gridViewInclude.DoubleClick += new System.EventHandler(this.gridViewInclude_DoubleClick);
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.Caption = "Mask";
            this.gridColumn7.FieldName = "Mask";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn7.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn7.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn7.OptionsColumn.AllowMove = false;
            this.gridColumn7.OptionsColumn.AllowShowHide = false;
            this.gridColumn7.OptionsColumn.FixedWidth = true;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 0;
            this.gridColumn7.Width = 34;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.Caption = "Module ID";
            this.gridColumn4.FieldName = "ModuleID";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn4.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn4.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn4.OptionsColumn.AllowMove = false;
            this.gridColumn4.OptionsColumn.AllowShowHide = false;
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn4.OptionsFilter.AllowFilter = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 1;
            this.gridColumn4.Width = 60;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Module Label";
            this.gridColumn5.FieldName = "ModuleLabel";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn5.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn5.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn5.OptionsColumn.AllowMove = false;
            this.gridColumn5.OptionsColumn.AllowShowHide = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 2;
            this.gridColumn5.Width = 96;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Caption = "Check";
            this.repositoryItemCheckEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit2.PictureChecked")));
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 100000;
            // 
            // labelExclude
            // 
            this.labelExclude.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelExclude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelExclude.Location = new System.Drawing.Point(3, 3);
            this.labelExclude.Name = "labelExclude";
            this.labelExclude.Size = new System.Drawing.Size(233, 22);
            this.labelExclude.TabIndex = 30;
            this.labelExclude.Text = "Available Modules:";
            // 
            // labelInclude
            // 
            this.labelInclude.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelInclude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInclude.Location = new System.Drawing.Point(3, 3);
            this.labelInclude.Name = "labelInclude";
            this.labelInclude.Size = new System.Drawing.Size(158, 22);
            this.labelInclude.TabIndex = 31;
            this.labelInclude.Text = "Selected Modules:";
            // 
            // popModule
            // 
            this.popModule.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iControlDialog),
            new DevExpress.XtraBars.LinkPersistInfo(this.iScroll),
            new DevExpress.XtraBars.LinkPersistInfo(this.iMask, true)});
            this.popModule.Manager = this.barManager1;
            this.popModule.Name = "popModule";
            // 
            // popExcludeModule
            // 
            this.popExcludeModule.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iControlDialog),
            new DevExpress.XtraBars.LinkPersistInfo(this.iScroll)});
            this.popExcludeModule.Manager = this.barManager1;
            this.popExcludeModule.Name = "popExcludeModule";
            // 
            // btnRmSel
            // 
            this.btnRmSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRmSel.Enabled = false;
            this.btnRmSel.Location = new System.Drawing.Point(3, 171);
            this.btnRmSel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnRmSel.Name = "btnRmSel";
            this.btnRmSel.Size = new System.Drawing.Size(63, 27);
            this.btnRmSel.TabIndex = 29;
            this.btnRmSel.Text = "<- Rm Sel";
            this.btnRmSel.Click += new System.EventHandler(this.btnRmSel_Click);
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.split.Horizontal = false;
            this.split.Location = new System.Drawing.Point(0, 0);
            this.split.Name = "split";
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.groupModules);
            this.split.Panel2.Text = "PanelPreset";
            this.split.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            this.split.Size = new System.Drawing.Size(559, 393);
            this.split.SplitterPosition = 181;
            this.split.TabIndex = 30;
            this.split.Text = "split";
            // 
            // groupModules
            // 
            this.groupModules.AppearanceCaption.Options.UseTextOptions = true;
            this.groupModules.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupModules.AppearanceCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.groupModules.Controls.Add(this.tableLayoutPanel5);
            this.groupModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupModules.Location = new System.Drawing.Point(0, 0);
            this.groupModules.Name = "groupModules";
            this.groupModules.Size = new System.Drawing.Size(559, 393);
            this.groupModules.TabIndex = 30;
            this.groupModules.Text = "Preset Modules";
            this.groupModules.SizeChanged += new System.EventHandler(this.groupModules_SizeChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel8, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(2, 20);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(555, 371);
            this.tableLayoutPanel5.TabIndex = 32;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.labelExclude, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel9, 2, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(553, 28);
            this.tableLayoutPanel8.TabIndex = 33;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel9.Controls.Add(this.btnMask, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.labelInclude, 0, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(314, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(239, 28);
            this.tableLayoutPanel9.TabIndex = 32;
            // 
            // btnMask
            // 
            this.btnMask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMask.Enabled = false;
            this.btnMask.Location = new System.Drawing.Point(167, 0);
            this.btnMask.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnMask.Name = "btnMask";
            this.btnMask.Size = new System.Drawing.Size(69, 28);
            this.btnMask.TabIndex = 29;
            this.btnMask.Text = "Mask...";
            this.btnMask.Click += new System.EventHandler(this.btnMask_Click);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.gridInclude, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.gridExclude, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(1, 31);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(553, 339);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.btnAddSel, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.btnAddAll, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.btnRmAll, 0, 5);
            this.tableLayoutPanel7.Controls.Add(this.btnRmSel, 0, 4);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(242, 3);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 7;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(69, 333);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // FormDanteInParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(559, 393);
            this.Controls.Add(this.split);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormDanteInParameter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preset Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPresetManager_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popExcludeModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupModules)).EndInit();
            this.groupModules.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void Init(ControlDesignView view)
        {
            if (view != null)
            {
                DesignView = view;
            }

            RowForeColor = gridViewInclude.Appearance.Row.ForeColor;
        }

        private void LayoutPanel2()
        {
            if (panel2Buttons == null)
            {
                panel2Buttons = new List<SimpleButton>
                {
                    btnAddSel,
                    btnAddAll,
                    btnRmSel,
                    btnRmAll,
                };
            }

            Rectangle rClient = groupModules.DisplayRectangle;

            int nBorder = 5;
            int nGap = 10;

            labelExclude.Location = new Point(
                rClient.Left + nBorder,
                rClient.Top + nBorder
                );

            int nWidthGrid = (rClient.Width - nBorder * 2 - nGap * 2 - btnAddSel.Width) / 2;
            int nHeightGrid = rClient.Bottom - nBorder * 2 - labelExclude.Bottom;

            int xGridInclude = rClient.Right - nBorder - nWidthGrid;

            labelInclude.Location = new Point(xGridInclude, labelExclude.Top);

            gridExclude.Bounds = new Rectangle(
                labelExclude.Left,
                labelExclude.Bottom + nBorder,
                nWidthGrid,
                nHeightGrid);

            gridInclude.Bounds = new Rectangle(
                xGridInclude,
                gridExclude.Top,
                nWidthGrid,
                nHeightGrid);

            btnMask.Location = new Point(
                gridInclude.Right - btnMask.Width,
                gridInclude.Top - btnMask.Height - 2);

            int xLeft = gridExclude.Right + nGap;

            for (int i = 0; i < panel2Buttons.Count; i++)
            {
                panel2Buttons[i].Bounds = new Rectangle(xLeft, panel2Buttons[i].Top, panel2Buttons[i].Width, panel2Buttons[i].Height);
            }
        }

        private void SelectPreset(int indexDataSource)
        {
            SelectPreset(DesignView.ListPreset[indexDataSource]);
        }

        private void SelectPreset(CPresetRec preset)
        {
            SelectedPresetRec = preset;

            if (preset != null)
            {
                gridInclude.DataSource = preset.ListModule;
                gridExclude.DataSource = preset.ListExcludeModule;
            }
            else
            {
                gridInclude.DataSource = null;
                gridExclude.DataSource = null;
            }


            UpdateUIState();
        }

        private void UpdateUIState()
        {
            UpdateModuleBtnState();
            UpdateModuleGroupCaption();
        }

        private void UpdateModuleBtnState()
        {
            bool bEnabled = (SelectedPresetRec != null) &&
                (EditingPresetRec != null) &&
                (EditingPresetRec == SelectedPresetRec);

            gridInclude.AllowDrop = bEnabled;
            gridViewInclude.OptionsSelection.EnableAppearanceFocusedRow = bEnabled;
            gridViewInclude.OptionsSelection.MultiSelect = bEnabled;
            gridViewInclude.OptionsSelection.UseIndicatorForSelection = bEnabled;

            gridExclude.AllowDrop = bEnabled;
            gridViewExclude.OptionsSelection.EnableAppearanceFocusedRow = bEnabled;
            gridViewExclude.OptionsSelection.MultiSelect = bEnabled;
            gridViewExclude.OptionsSelection.UseIndicatorForSelection = bEnabled;
            
            if (bEnabled)
            {
                btnRmSel.Enabled = gridViewInclude.SelectedRowsCount>0;
                btnRmAll.Enabled = gridViewInclude.RowCount > 0;

                btnAddSel.Enabled = gridViewExclude.SelectedRowsCount > 0;
                btnAddAll.Enabled = gridViewExclude.RowCount > 0;

                btnMask.Enabled = IsMaskEnabled();

                
                gridViewInclude.Appearance.Row.ForeColor = Color.White;
                gridViewExclude.Appearance.Row.ForeColor = Color.White;
            }
            else
            {
                btnRmSel.Enabled = false;
                btnRmAll.Enabled = false;

                btnAddSel.Enabled = false;
                btnAddAll.Enabled = false;

                btnMask.Enabled = false;

                gridViewInclude.Appearance.Row.ForeColor = RowForeColor;
                gridViewExclude.Appearance.Row.ForeColor = RowForeColor;
            }
        }

        private bool IsMaskEnabled()
        {
            if (gridViewInclude.SelectedRowsCount > 0)
            {
                int[] ii = gridViewInclude.GetSelectedRows();

                if (ii != null && ii.Length > 0)
                {
                    int iDataSource = gridViewInclude.ViewRowHandleToDataSourceIndex(ii[0]);

                    CPresetModuleRec rec = SelectedPresetRec.ListModule[iDataSource];

                    EnumModuleType t = rec.Module.ModuleProto.ModuleType;

                    switch (t)
                    {
                        case EnumModuleType.Control_Invert_ganged:
                        case EnumModuleType.Control_Mute_ganged:
                        case EnumModuleType.Module_Router:
                        case EnumModuleType.Crossover_2_Way_24:
                        case EnumModuleType.Crossover_2_Way_48:
                        case EnumModuleType.Crossover_3_Way_24:
                        case EnumModuleType.Crossover_3_Way_48:
                        case EnumModuleType.Crossover_4_Way_24:
                        case EnumModuleType.Crossover_4_Way_48:
                        case EnumModuleType.Mixer_Room_Combiner:
                            return false;
                    }

                    return true;
                }
            }

            return false;
        }

        private void UpdateModuleGroupCaption()
        {
            if (SelectedPresetRec != null)
            {
                bool bEditing = (EditingPresetRec == SelectedPresetRec);

                if (bEditing)
                {
                    groupModules.Text = EditingPresetRec.PresetName + " Modules (Editing)";
                }
                else
                {
                    groupModules.Text = SelectedPresetRec.PresetName + " Modules (Viewing)";
                }
            }
            else
            {
                groupModules.Text = "";
            }
        }

        private void AddSelectedModules()
        {
            List<CPresetExcludeModuleRec> ListRemove = new List<CPresetExcludeModuleRec>();

            int[] ii = gridViewExclude.GetSelectedRows();

            for (int i = 0; i < ii.Length; i++)
            {
                int iDataSource = gridViewExclude.ViewRowHandleToDataSourceIndex(ii[i]);

                CPresetExcludeModuleRec rec = SelectedPresetRec.ListExcludeModule[iDataSource];

                SelectedPresetRec.ListModule.Add(new CPresetModuleRec(rec.Module));
                rec.Module.AttachPreset(SelectedPresetRec);

                ListRemove.Add(rec);
            }

            foreach (CPresetExcludeModuleRec rec in ListRemove)
            {
                SelectedPresetRec.ListExcludeModule.Remove(rec);
            }

            SelectedPresetRec.Changed = true;

            UpdateModuleBtnState();
        }

        private void RemoveSelectedModules()
        {
            List<CPresetModuleRec> ListRemove = new List<CPresetModuleRec>();

            int[] ii = gridViewInclude.GetSelectedRows();

            for (int i = 0; i < ii.Length; i++)
            {
                int iDataSource = gridViewInclude.ViewRowHandleToDataSourceIndex(ii[i]);

                CPresetModuleRec rec = SelectedPresetRec.ListModule[iDataSource];
                
                rec.Module.DetachPreset(SelectedPresetRec);

                SelectedPresetRec.ListExcludeModule.Add(new CPresetExcludeModuleRec(rec.Module));

                ListRemove.Add(rec);
            }

            foreach (CPresetModuleRec rec in ListRemove)
            {
                SelectedPresetRec.ListModule.Remove(rec);
            }

            SelectedPresetRec.Changed = true;

            UpdateModuleBtnState();
        }

        private void AddAllModules()
        {
            for (int i = 0; i < SelectedPresetRec.ListExcludeModule.Count; i++)
            {
                CModule extended = SelectedPresetRec.ListExcludeModule[i].Module;

                SelectedPresetRec.ListModule.Add(new CPresetModuleRec(extended));
                extended.AttachPreset(SelectedPresetRec);
            }
                
            SelectedPresetRec.ListExcludeModule.Clear();

            SelectedPresetRec.Changed = true;

            UpdateModuleBtnState();
        }

        private void RemoveAllModules()
        {
            for (int i = 0; i < SelectedPresetRec.ListModule.Count; i++)
            {
                CModule extended = SelectedPresetRec.ListModule[i].Module;

                SelectedPresetRec.ListExcludeModule.Add(new CPresetExcludeModuleRec(extended));
                extended.DetachPreset(SelectedPresetRec);
            }
            
            SelectedPresetRec.ListModule.Clear();

            SelectedPresetRec.Changed = true;

            UpdateModuleBtnState();
        }

        public static void UpdatePresetsForModuleAdd(ControlDesignView view, CModule module)
        {
            if (UtilPreset.CanPreset(module))
            {
                foreach (CPresetRec rec in view.ListPreset)
                {
                    rec.ListExcludeModule.Add(new CPresetExcludeModuleRec(module));
                }
            }
        }

        public static void UpdatePresetsForModuleDel(ControlDesignView view, CModule module)
        {
            foreach (CPresetRec preset in view.ListPreset)
            {
                if (module.ListIncludePreset != null && module.ListIncludePreset.Contains(preset))
                {
                    foreach (CPresetModuleRec rec in preset.ListModule)
                    {
                        if (rec.Module == module)
                        {
                            preset.ListModule.Remove(rec);
                            break;
                        }
                    }
                }
                else
                {
                    foreach (CPresetExcludeModuleRec rec in preset.ListExcludeModule)
                    {
                        if (rec.Module == module)
                        {
                            preset.ListExcludeModule.Remove(rec);
                            break;
                        }
                    }
                }
            }

            if (module.ListIncludePreset != null) module.ListIncludePreset.Clear();
        }

        private Color FORECOLOR_EDITING = Color.White;
        private Color BACKCOLOR_EDITING = Color.Tomato;
        private Color FORECOLOR_SELECTED = Color.White;
        private Color BACKCOLOR_SELECTED = Color.Green;

        #region Private
        private ControlDesignView DesignView = null;

        private List<SimpleButton> panel2Buttons;

        private CPresetRec SelectedPresetRec = null;

        public CPresetRec EditingPresetRec = null;

        private CPresetRec PopupPreset = null;
        private CModuleNode PopupNode = null;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraEditors.SimpleButton btnAddSel;
        private DevExpress.XtraEditors.SimpleButton btnAddAll;
        private DevExpress.XtraEditors.SimpleButton btnRmAll;

        private DevExpress.XtraGrid.GridControl gridExclude;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewExclude;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.GridControl gridInclude;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInclude;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.LabelControl labelInclude;
        private DevExpress.XtraEditors.LabelControl labelExclude;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraBars.PopupMenu popModule;
        private DevExpress.XtraBars.PopupMenu popExcludeModule;

        private Color RowForeColor;
        private DevExpress.XtraBars.BarButtonItem iLeave;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private SplitContainerControl split;
        private DevExpress.XtraEditors.GroupControl groupModules;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private SimpleButton btnMask;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DevExpress.XtraEditors.SimpleButton btnRmSel;
        #endregion
    }
}
