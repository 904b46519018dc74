/*
 * Shows a grid of check boxes in which each cell also carries a text label, kept in a separate
 * DataTable the same shape as the grid. Every cell gets its own check editor, stored in a
 * dictionary under a row-and-column key. That lets the editor opened for editing show that cell's
 * label as its caption, while normal display paints the label beside the glyph. A left mouse-down
 * on the label area blocks the check toggle and opens the manager's popup spin tracker instead, on
 * a single click or on a double click timed by hand. Right mouse-ups are passed on to the grid's
 * own handling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace IXRATOR.DevGridOp
{
    public class CDevGridOpCheckEditWithLabel : CDevGridOpBase
    {
        /// <summary>
        /// Holds the last editor fetched by SetRowCellLabel.
        /// </summary>
        RepositoryItemCheckEdit m_repositoryItemCheckEdit;
        /// <summary>
        /// Per-cell check editors keyed by GetCellKey, filled by OnCreateAllCheckEdits and lazily
        /// by GetRepositoryItemCheckEdit.
        /// </summary>
        public Dictionary<int, RepositoryItemCheckEdit> m_DictOfCheckEdit;

        /// <summary>
        /// Set by mouse-down on the label area; EditValueChanging reads it to cancel the check
        /// change that the same click would cause.
        /// </summary>
        private bool m_StopCheck = false;
        private bool m_bShowPopSpinTrackForm = false;

        /// <summary>
        /// Label storage built for the same position and size as the grid, so label rows and
        /// columns line up with grid row handles and column indexes.
        /// </summary>
        CDevGridDatasource m_GridLabelDatasource = null;
        DataTable m_LabelDatasource = null;

        /// <summary>
        /// Cell key and tick count of the last label click in the focused cell, used to tell a
        /// double click from two single clicks.
        /// </summary>
        int m_MouseDownCellKey = 0;
        int m_previousClick = SystemInformation.DoubleClickTime;

        public CDevGridOpCheckEditWithLabel(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, DevGridPosition eGridPosition, int nColumnsCount, int nRowsCount)
            : base(oGridOpManager, oGrid, eGridPosition, nColumnsCount, nRowsCount)
        {
            m_GridLabelDatasource = CDevGridDatasource.CreateGridLabelDatasource(eGridPosition, nColumnsCount, nRowsCount);
            m_LabelDatasource = m_GridLabelDatasource.Datasource;

            if (m_DictOfCheckEdit == null)
            {
                // Must exist before OnCreateAllCheckEdits below, which adds one editor per cell to
                // it.
                m_DictOfCheckEdit = new Dictionary<int, RepositoryItemCheckEdit>();
            }
            this.OnCreateAllCheckEdits();
            this.OnSetColumnsHAlignment();

            // The handlers are hooked after the editors exist, so the first paint or edit request
            // finds a ready editor for every cell.
            this.GridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.OnGridView_CustomDrawCell);
            this.GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.OnGridView_CustomRowCellEdit);
            this.GridView.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(this.GridView_CustomRowCellEditForEditing);
        }

        protected override void OnSetColumnsHAlignment()
        {
            base.m_GridFormat.SetColumnsHAlignment(HorzAlignment.Center);
        }

        /// <summary>
        /// Paints the cell's label from the label table, shifted right past the check glyph. For
        /// example, bounds at X 100, Y 20, width 80 and height 18 give a text rectangle at X 119, Y
        /// 21, width 61 and height 17.
        /// </summary>
        protected virtual void OnGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            String str = m_LabelDatasource.Rows[e.RowHandle][e.Column.AbsoluteIndex].ToString();

            int nHrOffset = 19;
            int nVrOffset = 1;
            Rectangle recText = new Rectangle(e.Bounds.X + nHrOffset, e.Bounds.Y + nVrOffset, e.Bounds.Width - nHrOffset, e.Bounds.Height - nVrOffset);
            e.Appearance.DrawString(e.Cache, str, recText);
        }

        /// <summary>
        /// Hands the grid this cell's own editor, so editors and their captions are never shared
        /// between cells.
        /// </summary>
        protected void OnGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            e.RepositoryItem = GetRepositoryItemCheckEdit(e.RowHandle, e.Column.AbsoluteIndex);
        }

        /// <summary>
        /// While a cell is edited, its editor shows the label as its caption; SetRowCellLabel sets
        /// the caption back to empty.
        /// </summary>
        private void GridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            RepositoryItemCheckEdit oEdit = GetRepositoryItemCheckEdit(e.RowHandle, e.Column.AbsoluteIndex);
            oEdit.Caption = (GetRowCellLabel(e.RowHandle, e.Column.AbsoluteIndex)).ToString();
            e.RepositoryItem = oEdit;
        }

        /// <summary>
        /// Row 2, column 5 gives 205. Keys stay distinct only while column indexes are below 100.
        /// </summary>
        protected int GetCellKey(int nRow, int nCol)
        {
            return nRow * 100 + nCol;
        }

        /// <summary>
        /// Creates an editor for each of RowsCount × ColumnsCount cells up front; 3 rows and 4
        /// columns give keys 0–3, 100–103 and 200–203.
        /// </summary>
        protected void OnCreateAllCheckEdits()
        {
            for (int k = 0; k < this.RowsCount; k++)
            {
                for (int i = 0; i < this.ColumnsCount; i++)
                {
                    RepositoryItemCheckEdit oEdit = this.GetRepositoryItemCheckEdit(k, i);
                }
            }
        }

        /// <summary>
        /// Creates and wires an editor only on the first request for a cell, so each handler is
        /// attached once. The 3D style check runs on every call, so editors made before
        /// ChangeCheckBoxStyle is turned on are restyled on their next request. The pictures are
        /// assigned only when the style is not yet 3D.
        /// </summary>
        protected RepositoryItemCheckEdit GetRepositoryItemCheckEdit(int iRow, int iCol)
        {
            int id_cell = GetCellKey(iRow, iCol);
            RepositoryItemCheckEdit item_check_edit;
            if (!m_DictOfCheckEdit.ContainsKey(id_cell))
            {
                item_check_edit = new RepositoryItemCheckEdit();
                item_check_edit.GlyphAlignment = HorzAlignment.Near;
                item_check_edit.Caption = "";

                item_check_edit.CheckedChanged += new EventHandler(this.OnRepositoryItemCheckEdit_CheckedChanged);
                item_check_edit.EditValueChanging += new ChangingEventHandler(this.m_repositoryItemCheckEdit_EditValueChanging);
                item_check_edit.MouseDown += new MouseEventHandler(this.m_repositoryItemCheckEdit_MouseDown);
                item_check_edit.MouseUp += new MouseEventHandler(this.oRepositoryItemCheckEdit_MouseUp);
                m_DictOfCheckEdit.Add(id_cell, item_check_edit);
            }
            else
            {
                item_check_edit = m_DictOfCheckEdit[id_cell];
            }

            if (ChangeCheckBoxStyle)
            {
                if (item_check_edit.CheckStyle != CheckStyles.Style3D)
                {
                    item_check_edit.CheckStyle = CheckStyles.Style3D;
                    item_check_edit.PictureChecked = IXRATOR.Properties.Resources.check_peak;                    
                    item_check_edit.PictureUnchecked = IXRATOR.Properties.Resources.check_off;
                }
            }

            return item_check_edit;
        }

        /// <summary>
        /// Mouse coordinates here are relative to the editor. Adding the cell rectangle's top-left
        /// turns them into grid coordinates; a click at (5, 3) in a cell at (120, 40) is forwarded
        /// as (125, 43).
        /// </summary>
        private void oRepositoryItemCheckEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Rectangle cell_rect = GetCellRectangle();
                MouseEventArgs my_args = new MouseEventArgs(e.Button, e.Clicks, cell_rect.Left + e.X, cell_rect.Top + e.Y, e.Delta);
                this.m_GridView_MouseUp(sender, my_args);
            }
        }

        private void m_repositoryItemCheckEdit_DoubleClick(object sender, EventArgs e)
        {
            this.ShowPopSpinTrackForm();
        }

        /// <summary>
        /// Does nothing when the manager has no popup tracker. When limits are set, they are
        /// applied before the popup opens on the focused cell, with this object passed as its
        /// owner.
        /// </summary>
        public override void ShowPopSpinTrackForm()
        {
            if (GridOpManager.PopSpinTrack != null)
            {
                if (m_HasPopSpinTrackLimited)
                {
                    GridOpManager.PopSpinTrack.SetMaxMin(m_PopSpinTrackMaxValue, m_PopSpinTrackMinValue, m_PopSpinIsTrackFloat);
                }
                GridOpManager.PopSpinTrack.Popup(GridView, GridView.FocusedRowHandle, GridView.FocusedColumn.AbsoluteIndex, this);
                m_bShowPopSpinTrackForm = true;
            }
        }


        /// <summary>
        /// Clears the shown flag, then moves focus down one row and back, so the focused row ends
        /// unchanged after a focus change.
        /// </summary>
        public override void ClosePopSpinTrackForm()        // added 3.1.0.36 138 2020/08/10
        {
            m_bShowPopSpinTrackForm = false;
            // for update		
            int rowIndex = GridView.FocusedRowHandle;

            GridView.FocusedRowHandle = GridView.FocusedRowHandle + 1;
            GridView.FocusedRowHandle = rowIndex;
        }


        /// <summary>
        /// The label is drawn from 19 pixels in, so a press past x 18 lands on the label and a
        /// press at or left of it lands on the glyph.
        /// </summary>
        private void m_repositoryItemCheckEdit_MouseDown(object sender, MouseEventArgs e)
        {
            // 3.1.0.13 142 2020/07/15
            if (e.Location.X > 18)
            {
                m_StopCheck = true;
                // Marking the DevExpress mouse args handled keeps the editor from treating this
                // press as a normal check click.
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;

                // 기본 체크 박스에 대한 더블 클릭 처리가 어려워서 직접함.

                if (e.Button == MouseButtons.Left)
                {
                    if (PopupLabelEditorAfterClick)         // 3.1.0.34 / 136   2020/08/08
                    {
                        // In this mode a single left click on the label is enough to open the
                        // popup.
                        m_repositoryItemCheckEdit_DoubleClick(sender, e);
                    }
                    else           // 더블클릭 기능이 구현되지 않아서 아래와 같이 처리해야 함.
                    {
                        // duble click 3.1.0.12 143 2020/07/15  // 이방법은 ctp 방식
                        int cellKey = GetCellKey(GridView.FocusedRowHandle, GridView.FocusedColumn.AbsoluteIndex);
                        // A first click on a new cell records the cell and its time, so a second
                        // click there within the double-click time counts as a double click.
                        if (m_MouseDownCellKey == cellKey)
                        {
                            // For example, with a previous click at tick 1000, a click at tick
                            // 1300 and a double-click time of 500, the gap of 300 opens the popup.
                            // The new tick is kept either way, so a third quick click also counts
                            // against the second.
                            int newClick = Environment.TickCount;
                            int delta = SystemInformation.DoubleClickTime;
                            if ((newClick - m_previousClick) <= delta)
                            {
                                this.m_repositoryItemCheckEdit_DoubleClick(sender, e);
                            }
                            m_previousClick = newClick;
                        }
                        else
                        {
                            m_MouseDownCellKey = cellKey;
                            m_previousClick = Environment.TickCount;

                            return;
                        }
                    }
                }
            }
            else
            {
                // Presses on the glyph clear the flag, so the check toggles as usual.
                m_StopCheck = false;
            }
        }

        /// <summary>
        /// Cancels the change and puts the old value back while a label click is in progress, so
        /// the check state stays as it was.
        /// </summary>
        private void m_repositoryItemCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            e.Cancel = m_StopCheck;
            if (m_StopCheck)
            {
                e.NewValue = e.OldValue;
            }
        }

        /// <summary>
        /// Empty hook that derived classes can override to react to a check change.
        /// </summary>
        protected virtual void OnRepositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the raw stored value; callers such as the editing handler call ToString on it.
        /// </summary>
        public object GetRowCellLabel(int nRowIndex, int nColumnIndex)
        {
            return m_LabelDatasource.Rows[nRowIndex][nColumnIndex];
        }

        public void SetRowCellLabel(int nRowIndex, int nColumnIndex, object vValue, bool bAfterEdited = false)
        {
            // The label is stored first, so it is kept even when either update flag below skips
            // the refresh.
            this.m_LabelDatasource.Rows[nRowIndex][nColumnIndex] = vValue;

            if (IsUpdating) return;

            if (this.GridOpManager.IsUpdating) return;

            // Resets the cell editor's caption to empty and repaints only that cell, so the new
            // label shows through the custom draw.
            this.m_repositoryItemCheckEdit = this.GetRepositoryItemCheckEdit(nRowIndex, nColumnIndex);
            this.m_repositoryItemCheckEdit.Caption = "";
            this.GridView.RefreshRowCell(nRowIndex, this.GridView.Columns[nColumnIndex]);

            if (bAfterEdited)
            {
                // The event args carry the focused row and column, not nRowIndex and nColumnIndex.
                CellValueChangedEventArgs args = new CellValueChangedEventArgs(this.GridView.FocusedRowHandle, this.GridView.FocusedColumn, vValue);

                this.GridOpManager.OnGridEditLabelChanged(this.GridView, this, args);
            }
        }
    }
}
