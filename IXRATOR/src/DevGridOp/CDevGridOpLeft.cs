/*
 * Sets up the left-side grid with 3D check styling turned on. A single shared, read-only spin
 * editor serves the column named "NumericSpinEditColumn", and clicking it opens the manager's
 * popup spin tracker. The edit handler sends the numeric column to that editor. Otherwise it
 * restyles the check editor the grid already gave the "RadioButtonColumn" column, as long as
 * ChangeCheckBoxStyle is on.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;


namespace IXRATOR.DevGridOp
{
    public class CDevGridOpLeft : CDevGridOpBase
    {
        RepositoryItemSpinEdit m_RepositoryItemSpinEdit;

        public CDevGridOpLeft(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount, int nCreateDNSOption = 0)
            : base(oGridOpManager, oGrid, DevGridPosition.Left, nColumnsCount, nRowsCount, nCreateDNSOption)
        {
            // Set before the handlers are hooked, so the first edit request for the radio column
            // already gets the 3D pictures.
            ChangeCheckBoxStyle = true;

            GridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.OnGridView_CustomDrawCell);
            GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.OnGridView_CustomRowCellEdit);
        }


        # region 이벤트 처리

        protected virtual void OnGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
        }

        #endregion

        protected void OnGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Column names are matched exactly here.
            if (e.Column.FieldName == "NumericSpinEditColumn")
            {
                e.RepositoryItem = OnGetRepositoryItem(e.RowHandle, e.Column.AbsoluteIndex);
            }
            else if (this.ChangeCheckBoxStyle)
            {
                // 이놈은 CellEdit 타입이 체크박스 인듯 metric 에러 발생함. 3.1.0.13 139 2020/07/15
                if (e.Column.FieldName == "RadioButtonColumn")
                {
                    // Only an existing check editor is restyled; other editor types are left as
                    // they are.
                    RepositoryItemCheckEdit item_check_edit = e.RepositoryItem as RepositoryItemCheckEdit;
                    if (item_check_edit != null)
                    {
                        if (item_check_edit.CheckStyle != CheckStyles.Style3D)
                        {
                            item_check_edit.CheckStyle = CheckStyles.Style3D;
                            item_check_edit.PictureChecked = IXRATOR.Properties.Resources.check_peak;
                            item_check_edit.PictureUnchecked = IXRATOR.Properties.Resources.check_off;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same key scheme as the label grid: row 2, column 5 gives 205.
        /// </summary>
        protected int GetCellKey(int nRow, int nCol)
        {
            return nRow * 100 + nCol;
        }

        /// <summary>
        /// One spin editor is built on the first call and returned for every row and column after
        /// that. Its range is −100 to 12, and it fires value changes in buffered mode.
        /// </summary>
        protected RepositoryItem OnGetRepositoryItem(int iRow, int iCol)
        {
            int id_cell = GetCellKey(iRow, iCol);

            if (m_RepositoryItemSpinEdit == null)
            {
                m_RepositoryItemSpinEdit = new RepositoryItemSpinEdit();

                m_RepositoryItemSpinEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                m_RepositoryItemSpinEdit.MaxValue = 12;
                m_RepositoryItemSpinEdit.MinValue = -100;

                bool bShowPopSpinTrack = true;
                if (GridOpManager.PopSpinTrack != null)
                {
                    bShowPopSpinTrack = false;
                }
                if (m_RepositoryItemSpinEdit.Buttons.Count > 0)
                {
                    // The first spin button is shown only when the manager has no popup tracker;
                    // with a tracker it is hidden.
                    m_RepositoryItemSpinEdit.Buttons[0].Visible = bShowPopSpinTrack;
                }

                m_RepositoryItemSpinEdit.EditValueChanging += new ChangingEventHandler(this.m_RepositoryItemSpinEdit_EditValueChanging);
                m_RepositoryItemSpinEdit.EditValueChanged += new EventHandler(this.m_RepositoryItemSpinEdit_EditValueChanged);
                m_RepositoryItemSpinEdit.Click += new EventHandler(this.m_RepositoryItemSpinEdit_Click);

                m_RepositoryItemSpinEdit.ReadOnly = true;
            }

            return m_RepositoryItemSpinEdit;

        }



        /// <summary>
        /// Applies the stored limits first, then raises OnPopSpinClicking for the focused cell. A
        /// handler that sets Handled overrides them: stored limits 0–100 and a handler returning 50
        /// and 10 give the tracker 50 and 10. The popup opens with no owner object, unlike the
        /// labelled check grid.
        /// </summary>
        protected virtual void m_RepositoryItemSpinEdit_Click(object sender, EventArgs e)
        {
            if (GridOpManager.PopSpinTrack != null)
            {
                if (m_HasPopSpinTrackLimited)
                {
                    GridOpManager.PopSpinTrack.SetMaxMin(m_PopSpinTrackMaxValue, m_PopSpinTrackMinValue, m_PopSpinIsTrackFloat);
                }

                int row_handle = GridView.FocusedRowHandle;
                int column_index = GridView.FocusedColumn.AbsoluteIndex;

                CPopSpinClickingArgs oEventArgs = new CPopSpinClickingArgs(row_handle, column_index);
                this.OnPopSpinClicking(oEventArgs);
                if (oEventArgs.Handled)
                {
                    GridOpManager.PopSpinTrack.SetMaxMin(oEventArgs.MaxValue, oEventArgs.MinValue, m_PopSpinIsTrackFloat);
                }

                GridOpManager.PopSpinTrack.Popup(GridView, row_handle, column_index, null);
            }
        }


        /// <summary>
        /// Empty hooks that derived classes can override to react to spin value changes.
        /// </summary>
        protected virtual void m_RepositoryItemSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
        }

        protected virtual void m_RepositoryItemSpinEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
        }
    }
}
