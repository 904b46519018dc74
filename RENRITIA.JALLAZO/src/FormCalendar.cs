/*
 * Loads one module's calendar schedules into a local trigger list, shows them in a grid and writes
 * the list back to the calendar data only when OK is pressed after a change. The constructor takes
 * the calendar data from the module and follows the design view's run mode. Init then fills and
 * binds the list, and the button handlers change that same list in place. m_DataChanged links the
 * edit paths to OK. While open, the dialog is subscribed to the view's run-mode event, and it
 * unsubscribes when closing. In run mode the same dialog also opens the device clock setter for
 * the calendar's current client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RENRITIA.JALLAZO.Extends;
using Node;
namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Dialog listing the calendar schedules of one module, editable in both modes, with add and
    /// remove in design mode only.
    /// </summary>
    public class FormCalendar : FormBaseCtrlDlg
    {
        /// <summary>
        /// timer1 was created with this.components as its container, so disposing components here
        /// also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gridDetail = new RENRITIA.JALLAZO.ControlGridControlDrop();
            this.gridviewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnTriggerEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTriggerLogicOutState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTriggerTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTriggerType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTriggerDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetDateTime = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // gridDetail
            // 
            this.gridDetail.AllowDrop = true;
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.Editable = false;
            this.gridDetail.Location = new System.Drawing.Point(3, 3);
            this.gridDetail.MainView = this.gridviewDetail;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.Size = new System.Drawing.Size(708, 316);
            this.gridDetail.TabIndex = 32;
            this.gridDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewDetail});
            this.gridDetail.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridDetail_MouseDoubleClick);
            // 
            // gridviewDetail
            // 
            this.gridviewDetail.ActiveFilterEnabled = false;
            this.gridviewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnTriggerEnabled,
            this.gridColumnTriggerLogicOutState,
            this.gridColumnTriggerTime,
            this.gridColumnTriggerType,
            this.gridColumnTriggerDescription});
            this.gridviewDetail.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridviewDetail.GridControl = this.gridDetail;
            this.gridviewDetail.Name = "gridviewDetail";
            this.gridviewDetail.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridviewDetail.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridviewDetail.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridviewDetail.OptionsCustomization.AllowColumnMoving = false;
            this.gridviewDetail.OptionsCustomization.AllowColumnResizing = false;
            this.gridviewDetail.OptionsCustomization.AllowFilter = false;
            this.gridviewDetail.OptionsCustomization.AllowGroup = false;
            this.gridviewDetail.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridviewDetail.OptionsCustomization.AllowSort = false;
            this.gridviewDetail.OptionsMenu.EnableColumnMenu = false;
            this.gridviewDetail.OptionsMenu.EnableFooterMenu = false;
            this.gridviewDetail.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridviewDetail.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewDetail.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridviewDetail.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridviewDetail.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridviewDetail.OptionsMenu.ShowSplitItem = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridviewDetail.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridviewDetail.OptionsView.ShowGroupPanel = false;
            this.gridviewDetail.OptionsView.ShowIndicator = false;
            // 
            // gridColumnTriggerEnabled
            // 
            this.gridColumnTriggerEnabled.Caption = "Enabled";
            this.gridColumnTriggerEnabled.FieldName = "TriggerEnabled";
            this.gridColumnTriggerEnabled.Name = "gridColumnTriggerEnabled";
            this.gridColumnTriggerEnabled.OptionsColumn.AllowMove = false;
            this.gridColumnTriggerEnabled.OptionsColumn.AllowShowHide = false;
            this.gridColumnTriggerEnabled.OptionsColumn.AllowSize = false;
            this.gridColumnTriggerEnabled.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTriggerEnabled.OptionsColumn.FixedWidth = true;
            this.gridColumnTriggerEnabled.Visible = true;
            this.gridColumnTriggerEnabled.VisibleIndex = 0;
            this.gridColumnTriggerEnabled.Width = 59;
            // 
            // gridColumnTriggerLogicOutState
            // 
            this.gridColumnTriggerLogicOutState.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnTriggerLogicOutState.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnTriggerLogicOutState.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnTriggerLogicOutState.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnTriggerLogicOutState.Caption = "Logic Out";
            this.gridColumnTriggerLogicOutState.FieldName = "TriggerLogicOutStateString";
            this.gridColumnTriggerLogicOutState.Name = "gridColumnTriggerLogicOutState";
            this.gridColumnTriggerLogicOutState.Visible = true;
            this.gridColumnTriggerLogicOutState.VisibleIndex = 1;
            this.gridColumnTriggerLogicOutState.Width = 78;
            // 
            // gridColumnTriggerTime
            // 
            this.gridColumnTriggerTime.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnTriggerTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnTriggerTime.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnTriggerTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnTriggerTime.Caption = "Start Time";
            this.gridColumnTriggerTime.FieldName = "TriggerTimeString";
            this.gridColumnTriggerTime.Name = "gridColumnTriggerTime";
            this.gridColumnTriggerTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTriggerTime.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnTriggerTime.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTriggerTime.OptionsColumn.AllowMove = false;
            this.gridColumnTriggerTime.OptionsColumn.AllowShowHide = false;
            this.gridColumnTriggerTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTriggerTime.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnTriggerTime.OptionsFilter.AllowFilter = false;
            this.gridColumnTriggerTime.Visible = true;
            this.gridColumnTriggerTime.VisibleIndex = 2;
            this.gridColumnTriggerTime.Width = 306;
            // 
            // gridColumnTriggerType
            // 
            this.gridColumnTriggerType.Caption = "Type";
            this.gridColumnTriggerType.FieldName = "TriggerTypeString";
            this.gridColumnTriggerType.Name = "gridColumnTriggerType";
            this.gridColumnTriggerType.Visible = true;
            this.gridColumnTriggerType.VisibleIndex = 3;
            this.gridColumnTriggerType.Width = 130;
            // 
            // gridColumnTriggerDescription
            // 
            this.gridColumnTriggerDescription.Caption = "Description";
            this.gridColumnTriggerDescription.FieldName = "TriggerDescription";
            this.gridColumnTriggerDescription.Name = "gridColumnTriggerDescription";
            this.gridColumnTriggerDescription.Visible = true;
            this.gridColumnTriggerDescription.VisibleIndex = 4;
            this.gridColumnTriggerDescription.Width = 133;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(551, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 28);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(631, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 28);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridDetail, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(714, 362);
            this.tableLayoutPanel1.TabIndex = 36;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnDelete, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSetDateTime, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 325);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(708, 34);
            this.tableLayoutPanel2.TabIndex = 36;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(34, 28);
            this.btnAdd.TabIndex = 34;
            this.btnAdd.Text = "+";
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDelete.Location = new System.Drawing.Point(43, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(34, 28);
            this.btnDelete.TabIndex = 35;
            this.btnDelete.Text = "-";
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSetDateTime
            // 
            this.btnSetDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSetDateTime.Location = new System.Drawing.Point(431, 3);
            this.btnSetDateTime.Name = "btnSetDateTime";
            this.btnSetDateTime.Size = new System.Drawing.Size(114, 28);
            this.btnSetDateTime.TabIndex = 36;
            this.btnSetDateTime.Text = "Set Device Time";
            this.btnSetDateTime.Click += new System.EventHandler(this.btnSetDateTime_Click);
            // 
            // FormCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(714, 362);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormCalendar";
            this.ShowInTaskbar = false;
            this.Text = "Calendar Schedules";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCalendar_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Timer timer1;
        public ControlGridControlDrop gridDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewDetail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTriggerEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTriggerTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTriggerType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTriggerDescription;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTriggerLogicOutState;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnSetDateTime;

        /// <summary>
        /// Set from the privilege level. Add and delete are blocked through their Enabled state,
        /// but double-click editing reads this flag directly.
        /// </summary>
        private bool m_ReadOnly = false;


        /// <summary>
        /// The one list instance bound to the grid. It is refilled in place rather than replaced,
        /// so the grid's row handles keep indexing into it.
        /// </summary>
        private TCalendarTriggerList m_CalendarTriggerList = new TCalendarTriggerList();
        

        /// <summary>
        /// Becomes true after any successful edit, add or delete. It then drives both the OK
        /// button's Enabled state and the write-back in btnOK_Click.
        /// </summary>
        private bool m_DataChanged = false;
        private DataCalendar m_DataCalendar = null;

        /// <summary>
        /// Defaults to true, so without a design view the dialog acts as in run mode: add and
        /// delete hidden, Set Device Time shown.
        /// </summary>
        private bool m_RunMode = true;
        private ControlDesignView m_DesignView = null;

        private System.ComponentModel.IContainer components = null;

        public FormCalendar(CModule module)
            : base(module)
        {
            // The module's CoreData must be a DataCalendar; any other type makes this cast throw
            // InvalidCastException.
            m_DataCalendar = (DataCalendar)module.CoreData;

            if (module != null)
            {
                if (module.View != null)
                {
                    m_DesignView = module.View;
                    m_RunMode = m_DesignView.RunMode;
                    // The view can outlive this dialog, so this subscription is removed again in
                    // FormCalendar_FormClosing.
                    module.View.RunModeChanged += new EventHandler(View_RunModeChanged);
                }
            }

            // Must run before Init and UpdateUIForPrivilege, because both use the buttons and grid
            // created here.
            InitializeComponent();

            Init();
            UpdateUIForPrivilege();
        }

        private void FormCalendar_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_DesignView != null)
            {
                // Detaching here stops the view from keeping the closed form alive and calling
                // into its disposed controls.
                m_DesignView.RunModeChanged -= new EventHandler(View_RunModeChanged);
            }
            // With the field cleared, the run-mode handlers no longer have a view to read from
            // this dialog.
            m_DesignView = null;
        }

        private void View_RunModeChanged(object sender, EventArgs e)
        {
            // m_RunMode is updated on the raising thread, while the button visibility change is
            // marshalled to the UI thread with BeginInvoke when needed.
            m_RunMode = m_DesignView.RunMode;
            // InvokeRequired is true when the event is raised off the UI thread. BeginInvoke posts
            // the update without waiting for it to run.
            if (InvokeRequired)
            {
                EventHandler handler = new EventHandler(OnView_RunModeChanged);
                BeginInvoke(handler, new object[] { sender, e });
            }
            else
            {
                OnView_RunModeChanged(sender, e);
            }
        }

        private void OnView_RunModeChanged(object sender, EventArgs e)
        {
            // Add and delete are shown only in design mode, and setting the device clock only in
            // run mode.
            btnAdd.Visible = !m_RunMode;
            btnDelete.Visible = !m_RunMode;
            btnSetDateTime.Visible = m_RunMode;
        }

        private void Init()
        {
            // FireByCode stays true while the grid is filled from code, and is cleared once the UI
            // is set up.
            FireByCode = true;

            btnAdd.Visible = !m_RunMode;
            btnDelete.Visible = !m_RunMode;
            btnSetDateTime.Visible = m_RunMode;

            // Fills the local list from the calendar data with false; btnOK_Click passes true to
            // write the edited list back.
            m_DataCalendar.UpdateData(m_CalendarTriggerList, false);
            gridDetail.DataSource = m_CalendarTriggerList;
            // Fitting after binding sizes each column to the loaded rows' text rather than to the
            // designer widths.
            GridColumnsBestFit();
            EnableOK();

            FireByCode = false;
        }

        /// <summary>
        /// Reloads the list from the calendar data like Init does. It leaves button visibility,
        /// column widths and the OK state as they are.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            m_DataCalendar.UpdateData(m_CalendarTriggerList, false);
            // The grid is bound on first use; later calls refill the same list instance, so a
            // refresh is enough.
            if (gridDetail.DataSource == null)
                gridDetail.DataSource = m_CalendarTriggerList;
            else
                gridDetail.RefreshDataSource();
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            // Any sender that is not a ModulePropertyDescriptor makes this cast throw.
            ModulePropertyDescriptor propertyDescriptor = (ModulePropertyDescriptor)sender;
            FireByCode = false;
        }

        private void GridColumnsBestFit()
        {
            gridColumnTriggerEnabled.BestFit();
            gridColumnTriggerLogicOutState.BestFit();
            gridColumnTriggerTime.BestFit();
            gridColumnTriggerType.BestFit();
            gridColumnTriggerDescription.BestFit();
        }

        /// <summary>
        /// Called after every add, delete or edit attempt, including cancelled ones. A cancel
        /// therefore leaves OK enabled if an earlier change succeeded.
        /// </summary>
        private void EnableOK()
        {
            // OK stays disabled until an edit, add or delete has succeeded; m_DataChanged is never
            // reset to false.
            btnOK.Enabled = m_DataChanged;
        }

        /// <summary>
        /// Read-only disables add and delete and blocks double-click editing. OK, Cancel and Set
        /// Device Time stay usable.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            m_ReadOnly = readOnly;
            btnAdd.Enabled = !readOnly;
            btnDelete.Enabled = !readOnly;
        }

        private void gridDetail_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A read-only privilege blocks the edit dialog.
            if (m_ReadOnly)
                return;
            // Sorting, grouping and filtering are switched off for this view, so a non-negative
            // row handle equals the index in m_CalendarTriggerList; a negative handle means no
            // data row is focused.
            int rowIndex = gridviewDetail.FocusedRowHandle;
            TCalendarTrigger triggerItem = null;
            // Example: with three schedules, handle 2 opens the third item; a handle of -1 or 3
            // opens nothing.
            if ((rowIndex >= 0) && (rowIndex < m_CalendarTriggerList.Count) && (m_CalendarTriggerList.Count > 0))
            {
                triggerItem = m_CalendarTriggerList[rowIndex];
                FormCalendarTriggerItem form = new FormCalendarTriggerItem(Module, triggerItem);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The dialog edits triggerItem in place; btnOK_Click writes the list to the
                    // calendar data.
                    gridDetail.RefreshDataSource();
                    GridColumnsBestFit();
                    m_DataChanged = true;
                }
                EnableOK();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here explicitly.
                form.Dispose();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The result is set before Close so the caller sees Cancel even though this button has
            // no DialogResult of its own.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_DataChanged)
            {
                // Calendar data is written back only when something changed.
                m_DataCalendar.UpdateData(m_CalendarTriggerList, true);
            }
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The limit is checked before the item dialog opens, so with 32 schedules already
            // present nothing is shown but the error.
            if (m_CalendarTriggerList.Count >= 32)
            {
                CMsgBox.MsgBoxErr("Calendar schedules' count cannot more than 32.");
                return;
            }

            // A fresh trigger is edited before it joins the list, so a cancelled dialog leaves the
            // list untouched.
            TCalendarTrigger triggerItem = new TCalendarTrigger();
            // New schedules start with a logic-out state of 1.
            triggerItem.TriggerLogicOutState = 1;
            FormCalendarTriggerItem form = new FormCalendarTriggerItem(Module , triggerItem);

            // Example: with 31 schedules the check passes and OK makes 32; the next click stops at
            // the limit.
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The item is appended only when the dialog returns OK; on cancel it is dropped.
                m_CalendarTriggerList.Add(triggerItem);
                gridDetail.RefreshDataSource();
                GridColumnsBestFit();
                m_DataChanged = true;
            }
            EnableOK();
            form.Dispose();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the focused row at once, with no confirmation and no column refit. Example:
            // with rows 0 to 4 and row 2 focused, the item at index 2 is removed and rows 3 and 4
            // become 2 and 3.
            DevExpress.XtraGrid.Views.Grid.GridView FilterView = this.gridviewDetail;
            int rowIndex = FilterView.FocusedRowHandle;
            TCalendarTrigger triggerItem = null;
            if ((rowIndex >= 0) && (rowIndex < m_CalendarTriggerList.Count) && (m_CalendarTriggerList.Count > 0))
            {
                triggerItem = m_CalendarTriggerList[rowIndex];
                m_CalendarTriggerList.RemoveAt(rowIndex);
                // The same list instance is assigned again, then refreshed so the grid drops the
                // removed row.
                gridDetail.DataSource = m_CalendarTriggerList;
                gridDetail.RefreshDataSource();
                m_DataChanged = true;
            }
            EnableOK();
        }

        /// <summary>
        /// Null when there is no calendar data or it has no current client.
        /// </summary>
        public TClientDevice CurrentClient
        {
            // Returns the extended device object of the calendar's current client, checking each
            // link for null before stepping through it.
            get
            {
                if (m_DataCalendar != null)
                {
                    if (m_DataCalendar.CurrentClient != null)
                    {
                        return m_DataCalendar.CurrentClient.ClientExtend;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Public so other code can run the same connection check with the same error message.
        /// </summary>
        public bool CheckClient(TClientDevice client)
        {
            // Shows the disconnect message and returns false for a null or closed client.
            if ((client == null) || (client.Closed))
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
                return false;
            }
            return true;
        }

        private void btnSetDateTime_Click(object sender, EventArgs e)
        {
            TClientDevice curClient = CurrentClient;
            // A missing client returns without a message; only a closed client reaches the error
            // in CheckClient.
            if (curClient == null)
            {
                return;
            }

            if (!CheckClient(curClient))
                return;

            // The clock dialog receives the calendar data's App together with the client that
            // passed the checks above. It is shown modally and disposed once it closes.
            TFormSetDateTime formSetDateTime = new TFormSetDateTime(m_DataCalendar.App , curClient);
            formSetDateTime.ShowDialog();
            formSetDateTime.Dispose();
        }
        
    }
}
