/*
 * Sets up the left-side grid with two columns and turns on 3D check styling. Its edit handler
 * restyles the check editor the grid already gave the "RadioButtonColumn" column. It also carries
 * the same popup spin tracker click flow and overridable spin value hooks as the single left
 * column grid.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;

namespace IXRATOR.DevGridOp
{
    public class CDevGridOpLeftTwoColumns : CDevGridOpBase
    {
        public CDevGridOpLeftTwoColumns(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount)
            : base(oGridOpManager, oGrid, DevGridPosition.LeftTwoColumns, nColumnsCount, nRowsCount)
        {
            // Set before the handlers are hooked, so the radio column is restyled from its first
            // edit request.
            ChangeCheckBoxStyle = true;

            this.GridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.OnGridView_CustomDrawCell);
            this.GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.OnGridView_CustomRowCellEdit);
        }


        # region 이벤트 처리

        protected virtual void OnGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
        }

        #endregion

        protected void OnGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (this.ChangeCheckBoxStyle)
            {
                // The column name must match exactly; only an existing check editor is changed.
                if (e.Column.FieldName == "RadioButtonColumn")
                {
                    RepositoryItemCheckEdit item_check_edit = e.RepositoryItem as RepositoryItemCheckEdit;
                    if (item_check_edit != null)
                    {
                        // Pictures are assigned only while the style is not yet 3D, so repeated
                        // edit requests leave the editor unchanged.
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
        /// Row 3, column 1 gives 301; keys stay distinct only while column indexes are below 100.
        /// </summary>
        protected int GetCellKey(int nRow, int nCol)
        {
            return nRow * 100 + nCol;
        }

        /// <summary>
        /// Applies the stored tracker limits, lets OnPopSpinClicking replace them when it sets
        /// Handled, then opens the tracker on the focused cell with no owner object. Nothing
        /// happens when the manager has no tracker.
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
