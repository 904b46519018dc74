/*
 * Edits a sequence of expected/response rows in a grid bound directly to a BindingList of
 * TCmdSequence items. The constructor stores the caller's list and builds the controls, then Init
 * binds the list, taking the command's own items when the caller passed null. Add and Delete
 * change the list, refresh the grid, set m_DataChanged and re-evaluate OK through EnableOK. OK and
 * Cancel only set DialogResult and close, and the caller reads the edited list back through
 * GetSequenceItems.
 */
namespace RENRITIA.JALLAZO
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that edits the expected/response pairs of a connection sequence, capped at 16 rows.
    /// Edits go straight into the list passed in or taken from the command data, so Cancel does not
    /// undo them.
    /// </summary>
    public class FormCommandExtend_Seq : FormBasePara
    {
        /// <summary>
        /// Cast from module.CoreData in the constructor, so a module whose core data is not a
        /// DataCommandExtend throws there. It is read only in Init, as the fallback source of the
        /// list.
        /// </summary>
        private DataCommandExtend m_DataCommand;
        private IContainer components = null;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private GridControl gridControlMain;
        private GridView gridView1;
        private GridColumn gridColumnExpected;
        private GridColumn gridColumnResponse;
        /// <summary>
        /// Bound to the grid, so rows added or removed here change the caller's list in place.
        /// </summary>
        private BindingList<DataCommandExtend.TCmdSequence> m_SeqList = null;
        /// <summary>
        /// Starts false and is set to true by Add and Delete. Nothing resets it, so once a change
        /// is made while editing, OK stays enabled.
        /// </summary>
        private bool m_DataChanged = false;
        private SimpleButton btnAdd;
        private SimpleButton btnDelete;
        private RepositoryItemTextEdit repositoryItemTextEdit1;

        public FormCommandExtend_Seq(CModule module, bool inserting, BindingList<DataCommandExtend.TCmdSequence> oSeqList) : base(module, inserting)
        {
            this.m_DataCommand = (DataCommandExtend) module.CoreData;
            this.m_SeqList = oSeqList;
            // InitializeComponent must run before Init, since Init assigns the grid's DataSource
            // and sets btnOK, and both are created there.
            this.InitializeComponent();
            this.Init();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // 0x10 is 16; the check runs before adding, so the list never grows past 16 rows from
            // this button.
            if (this.m_SeqList.Count >= 0x10)
            {
                // The message and the check use the same constant, so both follow any change to
                // the cap.
                CMsgBox.MsgBoxErr("Can't exceed " + 0x10.ToString() + " Sequence Items!");
            }
            else
            {
                DataCommandExtend.TCmdSequence item = new DataCommandExtend.TCmdSequence();
                this.m_SeqList.Add(item);
                // The grid is refreshed explicitly after each list change so the new row shows at
                // once.
                this.gridControlMain.RefreshDataSource();
                this.m_DataChanged = true;
                this.EnableOK();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.m_SeqList.Count > 0)
            {
                // Columns allow sorting, so the focused row handle is translated to its position
                // in the bound list. For example, with rows sorted, the second visible row may be
                // list index 0.
                int focusedIndex = this.gridView1.GetDataSourceRowIndex(this.gridView1.FocusedRowHandle);
                // The index is negative when no data row is focused, so only an index inside the
                // list is removed.
                if ((focusedIndex >= 0) && (focusedIndex < this.m_SeqList.Count))
                {
                    this.m_SeqList.RemoveAt(focusedIndex);
                    this.gridControlMain.RefreshDataSource();
                    this.m_DataChanged = true;
                    this.EnableOK();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult lets the code that showed the dialog tell OK from Cancel.
            this.DialogResult = DialogResult.OK;
            base.Close();
        }
        private void checkAutoConnect_CheckedChanged(object sender, EventArgs e)
        {
            
            if (base.FireByCode)
            {
                return;
            }
            this.EnableOK();
        }

        private void comboSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!base.FireByCode)
            {
                this.EnableOK();
            }
        }

        private void comboVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (base.FireByCode)
            {
                return;
            }
            this.EnableOK();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// When inserting, OK is always enabled; when editing, it is enabled only after Add or
        /// Delete has changed the list.
        /// </summary>
        private void EnableOK()
        {
            if (base.IsInserting)
            {
                this.btnOK.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = this.m_DataChanged;
            }
        }

        /// <summary>
        /// Returns the same list object the grid is bound to, including the command's own list when
        /// the constructor got null. The caller therefore sees every Add, Delete and cell edit.
        /// </summary>
        public BindingList<DataCommandExtend.TCmdSequence> GetSequenceItems()
        {
            return this.m_SeqList;
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {
        }

        private void Init()
        {
            // FireByCode stays set during setup so handlers that check it do not treat the initial
            // binding as a user edit.
            base.FireByCode = true;
            // A null list from the caller falls back to the command's own sequence items.
            if (this.m_SeqList == null)
            {
                this.m_SeqList = this.m_DataCommand.GetSequenceItems();
            }
            this.gridControlMain.DataSource = this.m_SeqList;
            // Called while m_DataChanged is still false, so the dialog opens with OK disabled when
            // editing and enabled when inserting.
            this.EnableOK();
            base.FireByCode = false;
        }
        private void InitializeComponent()
        {
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.gridControlMain = new GridControl();
            this.gridView1 = new GridView();
            this.gridColumnExpected = new GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.gridColumnResponse = new GridColumn();
            this.btnAdd = new SimpleButton();
            this.btnDelete = new SimpleButton();
            ((ISupportInitialize) this.gridControlMain).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).BeginInit();
            base.SuspendLayout();
            this.btnCancel.Location = new Point(0x1e4, 0xbd);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 0x1d;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(0x1e4, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 0x1c;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.gridControlMain.Location = new Point(12, 12);
            this.gridControlMain.MainView = this.gridView1;
            this.gridControlMain.Name = "gridControlMain";
            this.gridControlMain.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit1 });
            this.gridControlMain.Size = new Size(0x1d2, 200);
            this.gridControlMain.TabIndex = 0x1e;
            this.gridControlMain.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridControlMain.Click += new EventHandler(this.gridControl1_Click);
            this.gridView1.Columns.AddRange(new GridColumn[] { this.gridColumnExpected, this.gridColumnResponse });
            this.gridView1.GridControl = this.gridControlMain;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridColumnExpected.Caption = "Expected";
            this.gridColumnExpected.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumnExpected.FieldName = "Expected";
            this.gridColumnExpected.Name = "gridColumnExpected";
            this.gridColumnExpected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnExpected.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExpected.OptionsFilter.AllowFilter = false;
            this.gridColumnExpected.Visible = true;
            this.gridColumnExpected.VisibleIndex = 0;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.MaxLength = 0xff;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.KeyPress += new KeyPressEventHandler(this.repositoryItemTextEdit1_KeyPress);
            this.gridColumnResponse.Caption = "Response";
            this.gridColumnResponse.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumnResponse.FieldName = "Response";
            this.gridColumnResponse.Name = "gridColumnResponse";
            this.gridColumnResponse.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnResponse.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnResponse.OptionsFilter.AllowFilter = false;
            this.gridColumnResponse.Visible = true;
            this.gridColumnResponse.VisibleIndex = 1;
            this.btnAdd.Location = new Point(0x1e4, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(0x4b, 0x17);
            this.btnAdd.TabIndex = 0x1f;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.Location = new Point(0x1e4, 0x29);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(0x4b, 0x17);
            this.btnDelete.TabIndex = 0x20;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x237, 0xdf);
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.gridControlMain);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormCommandExtend_Seq";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Connection Sequence";
            ((ISupportInitialize) this.gridControlMain).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).EndInit();
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Swallows line-feed characters so a cell value stays on one line.
        /// </summary>
        private void repositoryItemTextEdit1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\n')
            {
                e.Handled = true;
            }
        }

        
    }
}
