#define My_
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace RENRITIA.JALLAZO
{
	public class ControlGridControlDrop : DevExpress.XtraGrid.GridControl
	{
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        public class TXtraGridColumn
        {
            private int m_ColumnIndex = -1;

            public bool Editable = false;
            public int MaxLength = 0;
            public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit = null;

            public TXtraGridColumn(int nColumnIndex)
            {
                m_ColumnIndex = nColumnIndex;
            }

            public int ColumnIndex
            {
                get
                {
                    return m_ColumnIndex;
                }
            }
        }

        protected const int C_DefaultTextMaxLength = 32;
#if My_
        protected Color FORECOLOR_SELECTED = Color.White;
        protected Color BACKCOLOR_SELECTED = Color.Gray;
#endif

        private DevExpress.XtraGrid.Views.Grid.GridView m_GridView = null;
        private int m_MouseHoverRowHandle = 0;
        private DevExpress.XtraGrid.Columns.GridColumn m_MouseHoverColumn = null;
        private bool m_MouseEntered = false;
        private int m_PointedHoverColumn = 0;

        private bool m_Editable = false;
#if My_
        private bool m_HighLightFocusRow = true;
#endif

        private Hashtable m_MyColumnDict = new Hashtable();
#if My_
        public ControlGridControlDrop()
        {
            this.AllowDrop = true;
        }
        private void Init()
        {
            if (m_GridView == null)
            {
                m_GridView = this.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

                m_GridView.CustomDrawCell += OnGridView_CustomDrawCell;
                m_GridView.ShowingEditor += OnGridView_ShowingEditor;
                m_GridView.HiddenEditor += OnGridView_HiddenEditor;
                m_GridView.RowStyle += OnGridView_RowStyle;
                m_GridView.CustomRowCellEdit += oGridView_CustomRowCellEdit;
                for (int i = 0; i < m_GridView.Columns.Count; i++)
                {
                    TXtraGridColumn oMyColumn = m_MyColumnDict[i] as TXtraGridColumn;
                    if (oMyColumn != null)
                    {
                        if (oMyColumn.ColumnEdit != null)
                            m_GridView.Columns[i].ColumnEdit = oMyColumn.ColumnEdit;
                    }
                }
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();

            Init();
        }

        private void OnGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if (m_HighLightFocusRow)
            {
                int nFocusDataRowIndex = m_GridView.FocusedRowHandle;
                if (e.RowHandle == nFocusDataRowIndex)
                {
                    e.Appearance.BackColor = BACKCOLOR_SELECTED;
                    e.Appearance.ForeColor = FORECOLOR_SELECTED;
                }
            }
        }

        private void oGridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit r = e.RepositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit;
            if (r != null)
            {
                int nColumnIndex = e.Column.AbsoluteIndex;

                TXtraGridColumn oTXtraGridColumn = (TXtraGridColumn)m_MyColumnDict[nColumnIndex];
                if (oTXtraGridColumn != null)
                {
                    r.MaxLength = oTXtraGridColumn.MaxLength;
                }
                else
                    r.MaxLength = C_DefaultTextMaxLength;
            }
        }


        public bool Editable
        {
            get
            {
                return m_Editable;
            }
            set
            {
                m_Editable = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (m_GridView != null)
            {
                m_GridView.CustomDrawCell -= OnGridView_CustomDrawCell;
                m_GridView.ShowingEditor -= OnGridView_ShowingEditor;
                m_GridView.HiddenEditor -= OnGridView_HiddenEditor;
                m_GridView.RowStyle -= OnGridView_RowStyle;
                m_GridView.CustomRowCellEdit -= oGridView_CustomRowCellEdit;

                m_GridView = null;
            }

            base.Dispose(disposing);
        }

        private void OnGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_GridView.FocusedColumn == null)
                return;

            bool bEditable = this.Editable;
            int nColumnIndex = m_GridView.FocusedColumn.AbsoluteIndex;
            TXtraGridColumn oTXtraGridColumn = m_MyColumnDict[nColumnIndex] as TXtraGridColumn;
            if (oTXtraGridColumn != null)
            {
                bEditable = oTXtraGridColumn.Editable;
            }
            if (bEditable == false)
                e.Cancel = true;
            else
                e.Cancel = false;
        }
        private void OnGridView_HiddenEditor(object sender, EventArgs e)
        {
        }
        private void OnGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (m_MouseEntered)
            {
                if (e.RowHandle == m_MouseHoverRowHandle && e.Column == m_MouseHoverColumn)
                {
                    if (m_PointedHoverColumn > -1)
                    {
                        if (e.Column.AbsoluteIndex == m_PointedHoverColumn)
                        {
                            e.Appearance.BackColor = Color.Coral;
                            e.Appearance.ForeColor = Color.White;
                        }
                    }
                    else
                    {
                        e.Appearance.BackColor = Color.Coral;
                        e.Appearance.ForeColor = Color.White;
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs ev)
        {
            base.OnMouseDown(ev);
        }
        protected override void OnMouseMove(MouseEventArgs ev)
        {
            DoMouseMove(ev.Location);

            base.OnMouseMove(ev);
        }
        private void DoMouseMove(Point ptLocation)
        {
            m_MouseEntered = true;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hInfo = m_GridView.CalcHitInfo(ptLocation);

            bool bChangedIndex = false;
            if (hInfo.RowHandle != m_MouseHoverRowHandle || hInfo.Column != m_MouseHoverColumn)
                bChangedIndex = true;
            if (bChangedIndex)
                m_GridView.RefreshRowCell(m_MouseHoverRowHandle, m_MouseHoverColumn);

            m_MouseHoverRowHandle = hInfo.RowHandle;
            m_MouseHoverColumn = hInfo.Column;

            if (bChangedIndex)
                m_GridView.RefreshRowCell(m_MouseHoverRowHandle, m_MouseHoverColumn);
        }

        public int GetRowIndex(Point ptLocation)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hInfo = m_GridView.CalcHitInfo(ptLocation);
            return hInfo.RowHandle;
        }
        public GridColumn GetGridColumn(Point ptLocation)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hInfo = m_GridView.CalcHitInfo(ptLocation);
            return hInfo.Column;
        }

        protected override void OnMouseUp(MouseEventArgs ev)
        {
            base.OnMouseUp(ev);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            m_MouseEntered = false;

            m_GridView.RefreshRowCell(m_MouseHoverRowHandle, m_MouseHoverColumn);

            base.OnMouseLeave(e);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
        }

        public virtual bool IsInternalDragDrop(DragEventArgs evt)
        {
            return false;
        }
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (this.AllowDrop)
            {
            }
            base.OnDragEnter(drgevent);
        }
        protected override void OnDragLeave(EventArgs e)
        {
            if (this.AllowDrop)
            {
            }
            base.OnDragLeave(e);
        }
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (this.AllowDrop)
            {
                if (IsInternalDragDrop(drgevent))
                {
                    DoInternalDrag(drgevent);
                }
                else
                {
                    DoExternalDrag(drgevent);
                }
            }
            base.OnDragOver(drgevent);
        }
        protected virtual void DoInternalDrag(DragEventArgs evt)
        {
        }

        protected virtual void DoExternalDrag(DragEventArgs evt)
        {
        }


        protected override void OnDragDrop(DragEventArgs drgevent)
        {
        }
        public virtual void DoDragDrop(int nRowIndex, GridColumn oColumn)
        {
        }
#endif
        private void InitializeComponent()
        {
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this;
            this.gridView1.Name = "gridView1";
            this.MainView = gridView1;
            this.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
