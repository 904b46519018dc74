///////////////////////////////////////////////////////////////////////
// 根据项目特点自行编写
///////////////////////////////////////////////////////////////////////
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using IXRATOR.Properties;
///////////////////////////////////////////////////////////////////////////
#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// 顶部一行
    /// </summary>
    public class CDevGridOpTop : CDevGridOpBase
    {
        public CDevGridOpTop(CDevGridOpManager oGridOpManager
            , GridControl oGrid
            , int nColumnsCount, int nRowsCount)
            : base(oGridOpManager, oGrid
            , DevGridPosition.Top, nColumnsCount, nRowsCount, 0)//上标题行
        {
            //变换行列的控件
            GridView.CustomDrawCell += new RowCellCustomDrawEventHandler(OnGridView_CustomDrawCell);

            GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(OnGridView_CustomRowCellEdit);
        }
        #region 编辑控件
        protected virtual void OnGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {

        }
        //Spin控件
        RepositoryItemSpinEdit m_RepositoryItemSpinEdit;
        protected void OnGridView_CustomRowCellEdit(Object sender, CustomRowCellEditEventArgs e)
        {
            int nRowCount = this.RowsCount - 1;
            // The last row keeps its default editor.
            if (e.RowHandle < nRowCount)
            {
                if (e.Column.FieldName.IndexOf("SpinEditColumn") >= 0)
                {
                    e.RepositoryItem = OnGetRepositoryItem(e.RowHandle, e.Column.AbsoluteIndex);
                }
            }
        }
        protected int GetCellKey(int nRow, int nCol)
        {
            // Example: row 2, column 5 gives key 205. Keys are unique only while there are fewer
            // than 100 columns.
            return (nRow * 100 + nCol);
        }
        protected RepositoryItem OnGetRepositoryItem(int iRow, int iCol)
        {
            int iKey = GetCellKey(iRow, iCol);
            // One spin editor is created lazily and shared by every spin cell, so the settings
            // below apply to all of them.
            if (m_RepositoryItemSpinEdit == null)
            {
                m_RepositoryItemSpinEdit = new RepositoryItemSpinEdit();
                m_RepositoryItemSpinEdit.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                m_RepositoryItemSpinEdit.MaxValue = 12;
                m_RepositoryItemSpinEdit.MinValue = -100;
                bool nVisibleBtn = true;
                if (GridOpManager.PopSpinTrack != null)
                {
                    // When a popup slider exists, the spin buttons are hidden and the value is
                    // changed through the popup.
                    nVisibleBtn = false;
                }
                if (m_RepositoryItemSpinEdit.Buttons.Count > 0)
                {
                    m_RepositoryItemSpinEdit.Buttons[0].Visible = nVisibleBtn;
                }

                m_RepositoryItemSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(m_RepositoryItemSpinEdit_EditValueChanging);
                m_RepositoryItemSpinEdit.EditValueChanged += new EventHandler(m_RepositoryItemSpinEdit_EditValueChanged);
                m_RepositoryItemSpinEdit.Click += new EventHandler(m_RepositoryItemSpinEdit_Click);
                // The editor is read-only, so values are changed through the popup rather than by
                // typing.
                m_RepositoryItemSpinEdit.ReadOnly = true;
            }
            return m_RepositoryItemSpinEdit;
        }
        protected virtual void m_RepositoryItemSpinEdit_Click(object sender, EventArgs e)
        {
            if (GridOpManager.PopSpinTrack != null)
            {
                if (m_HasPopSpinTrackLimited == true)
                { GridOpManager.PopSpinTrack.SetMaxMin(m_PopSpinTrackMaxValue, m_PopSpinTrackMinValue, m_PopSpinIsTrackFloat); }
                int rowIndex = GridView.FocusedRowHandle;
                int colIndex = GridView.FocusedColumn.AbsoluteIndex;

                CPopSpinClickingArgs CPopSpinClickingArgs = new CPopSpinClickingArgs(rowIndex, colIndex);
                OnPopSpinClicking(CPopSpinClickingArgs);
                // A subclass can set Handled to replace the configured range with its own for this
                // one cell; the float setting is kept.
                if (CPopSpinClickingArgs.Handled == true)
                {
                    GridOpManager.PopSpinTrack.SetMaxMin(CPopSpinClickingArgs.MaxValue, CPopSpinClickingArgs.MinValue, m_PopSpinIsTrackFloat);
                }
                GridOpManager.PopSpinTrack.Popup(GridView, rowIndex, colIndex, null);
            }
        }

        protected virtual void m_RepositoryItemSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
        }
        protected virtual void m_RepositoryItemSpinEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }
        #endregion
    }
}
