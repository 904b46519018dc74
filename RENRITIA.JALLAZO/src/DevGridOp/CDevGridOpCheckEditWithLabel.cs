/*
 * Shows a grid in which every cell has a check box plus a text label, with the labels kept in a
 * separate table that matches the grid's rows and columns. Each cell gets its own check edit,
 * built up front and cached under a row/column key. The view's edit events hand those items out,
 * and custom drawing paints the label text to the right of the glyph. A press on the label part
 * blocks the check from toggling. A repeated press on the same cell within the system double-click
 * time opens the manager's PopSpinTrack popup, and so does a single press when
 * PopupLabelEditorAfterClick is set. SetRowCellLabel writes labels and, outside batch updates,
 * refreshes the cell and notifies the manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using RENRITIA.JALLAZO.Properties;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using System.Data;

namespace RENRITIA.JALLAZO.DevGridOp
{
	public class CDevGridOpCheckEditWithLabel : CDevGridOpBase
	{
		/// <summary>
		/// Holds the check edit last fetched by SetRowCellLabel.
		/// </summary>
		RepositoryItemCheckEdit m_repositoryItemCheckEdit;
		/// <summary>
		/// One check edit per cell, keyed by GetCellKey; OnCreateAllCheckEdits fills it, and
		/// GetRepositoryItemCheckEdit adds any missing entry on demand.
		/// </summary>
		public Dictionary<int, RepositoryItemCheckEdit> m_DictOfCheckEdit;
		/// <summary>
		/// Set by MouseDown when a press lands on the label part; EditValueChanging reads it to
		/// veto the toggle.
		/// </summary>
		bool m_StopCheck = false;
		bool m_bShowPopSpinTrackForm = false;
		CDevGridDatasource m_GridLabelDatasource = null;
		/// <summary>
		/// Label table taken from m_GridLabelDatasource; every label read and write indexes it
		/// directly by row handle and absolute column index.
		/// </summary>
		DataTable m_LabelDatasource = null;

		/// <summary>
		/// Key of the cell that last got a left press on its label part; it is compared with the
		/// focused cell to tell a repeat press from a move to another cell.
		/// </summary>
		int m_MouseDownCellKey = 0;
		/// <summary>
		/// TickCount of the previous counted press, in milliseconds.
		/// </summary>
		int m_previousClick = System.Windows.Forms.SystemInformation.DoubleClickTime;

		public CDevGridOpCheckEditWithLabel(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, DevGridPosition eGridPosition, int nColumnsCount, int nRowsCount)
			: base(oGridOpManager, oGrid, eGridPosition, nColumnsCount, nRowsCount, DevGridCreateDNSOption.NormalDNS)
		{
			//Init label datasource
			m_GridLabelDatasource = CDevGridDatasource.CreateGridLabelDatasource(eGridPosition, nColumnsCount, nRowsCount);
			m_LabelDatasource = m_GridLabelDatasource.Datasource;

			if (m_DictOfCheckEdit == null)
			{
				m_DictOfCheckEdit = new Dictionary<int, RepositoryItemCheckEdit>();
			}
			// All cell editors are built before the view events are hooked, so the first draw or
			// edit already finds a cached item.
			OnCreateAllCheckEdits();
			OnSetColumnsHAlignment();
			GridView.CustomDrawCell += new RowCellCustomDrawEventHandler(OnGridView_CustomDrawCell);
			GridView.CustomRowCellEdit +=new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(OnGridView_CustomRowCellEdit);
			GridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(GridView_CustomRowCellEditForEditing);


		}
		protected override void OnSetColumnsHAlignment()
		{
			m_GridFormat.SetColumnsHAlignment(HorzAlignment.Near);
		}
		/// <summary>
		/// Paints the label 19 px right of the cell's left edge so it clears the check glyph, and 1
		/// px down so it clears the grid line; e.g. a cell at X 100 with width 80 gets a text box
		/// from X 119 that is 61 px wide.
		/// </summary>
		protected virtual void OnGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			//Label
			string str = m_LabelDatasource.Rows[e.RowHandle][e.Column.AbsoluteIndex].ToString();
			int nJustIndent = 19;
			int nSpendGridLineWidth = 1;
			Rectangle r = new Rectangle(e.Bounds.X + nJustIndent, e.Bounds.Y + nSpendGridLineWidth, e.Bounds.Width - nJustIndent, e.Bounds.Height - nSpendGridLineWidth);
			e.Appearance.DrawString(e.Cache, str, r);

		}
		/// <summary>
		/// Display editor lookup: each cell gets its own cached check edit rather than one shared
		/// item.
		/// </summary>
		protected void OnGridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			e.RepositoryItem = GetRepositoryItemCheckEdit(e.RowHandle, e.Column.AbsoluteIndex);
		}
		/// <summary>
		/// For in-place editing the same cached item is used, but its Caption is first set to the
		/// cell's label so the active editor shows the text itself; SetRowCellLabel clears Caption
		/// again.
		/// </summary>
		void GridView_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			RepositoryItemCheckEdit oItem = GetRepositoryItemCheckEdit(e.RowHandle, e.Column.AbsoluteIndex);
			oItem.Caption = GetRowCellLabel(e.RowHandle, e.Column.AbsoluteIndex).ToString();
			e.RepositoryItem = oItem;
		}
		/// <summary>
		/// Packs row and column into one int, e.g. row 2, column 3 gives 203.
		/// </summary>
		protected int GetCellKey(int nRow, int nCol)
		{
			return (nRow * 100 + nCol);
		}
		/// <summary>
		/// Calls the getter for every row/column pair only for its caching side effect; the
		/// returned item is discarded.
		/// </summary>
		protected void OnCreateAllCheckEdits()
		{
			for (int i = 0; i < RowsCount; i++)
			{
				for (int j = 0; j < ColumnsCount; j++)
				{
					RepositoryItemCheckEdit ox = GetRepositoryItemCheckEdit(i, j);
				}
			}
		}
		/// <summary>
		/// Returns the cell's cached check edit, creating and wiring it on first request so each
		/// handler is attached once per item.
		/// </summary>
		protected RepositoryItemCheckEdit GetRepositoryItemCheckEdit(int iRow, int iCol)
		{
			int nKey = GetCellKey(iRow, iCol);
			RepositoryItemCheckEdit m;
			if (!m_DictOfCheckEdit.ContainsKey(nKey))
			{
				m = new RepositoryItemCheckEdit();
				m.GlyphAlignment = HorzAlignment.Near;
				m.Caption = "";
				m.CheckedChanged += new EventHandler(OnRepositoryItemCheckEdit_CheckedChanged);
				m.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(m_repositoryItemCheckEdit_EditValueChanging);
				m.MouseDown += new MouseEventHandler(m_repositoryItemCheckEdit_MouseDown);
				m.MouseUp += new MouseEventHandler(oRepositoryItemCheckEdit_MouseUp);
				m_DictOfCheckEdit.Add(nKey, m);
			}
			else
			{
				m = m_DictOfCheckEdit[nKey];
			}

			// The style check runs on every fetch, but the pictures are swapped only while the
			// item is not yet Style16, so repeated calls don't reassign the images.
			if (ChangeCheckBoxStyle)
			{
				if (m.CheckStyle != DevExpress.XtraEditors.Controls.CheckStyles.Style16)
				{
					m.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
					m.PictureChecked = RENRITIA.JALLAZO.Properties.Resources.check_peak;
					m.PictureUnchecked = RENRITIA.JALLAZO.Properties.Resources.check_off;
				}
			}

			return m;
		}
		/// <summary>
		/// A right-button release inside the editor goes to the grid's mouse-up handler after its
		/// editor-relative point is shifted by the cell rectangle's origin; e.g. a cell at (120,
		/// 40) and a click at (5, 7) give (125, 47).
		/// </summary>
		private void oRepositoryItemCheckEdit_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				Rectangle rect = GetCellRectangle();
				MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, rect.Left + e.X, rect.Top + e.Y, e.Delta);
				m_GridView_MouseUp(sender, e2);
			}
		}
		 private void m_repositoryItemCheckEdit_DoubleClick(object sender, EventArgs e)
		{
			ShowPopSpinTrackForm();
		}
		 /// <summary>
		 /// Does nothing without a PopSpinTrack. Otherwise it applies the range only when limits
		 /// were set, opens the popup on the focused cell with this op as owner, and records that
		 /// the popup is shown.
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
		 /// Clears the popup flag, then moves focus one row down and back so the view goes through
		 /// a focus change and ends on the same row.
		 /// </summary>
		 public override void ClosePopSpinTrackForm()
		 {
			 m_bShowPopSpinTrackForm = false;
			 int nFocusedRowHandle = GridView.FocusedRowHandle;
			 GridView.FocusedRowHandle = GridView.FocusedRowHandle + 1;
			 GridView.FocusedRowHandle = nFocusedRowHandle;
		 }

		 /// <summary>
		 /// A press right of x 18, which is on the label that CustomDrawCell starts at 19 px, is
		 /// marked handled and blocks the toggle. A press over the glyph clears the block so the
		 /// check toggles normally.
		 /// </summary>
		 private void m_repositoryItemCheckEdit_MouseDown(object sender, MouseEventArgs e)
		 {
			 if (e.Location.X > 18)
			 {
				 m_StopCheck = true;
				 DXMouseEventArgs.GetMouseArgs(e).Handled = true;
				 
				 if (e.Button == MouseButtons.Left)
				 {
					 if (PopupLabelEditorAfterClick)
					 {
						 // With PopupLabelEditorAfterClick set, a single left press opens the
						 // popup and double-click tracking is skipped.
						 m_repositoryItemCheckEdit_DoubleClick(sender, e);
						 return;
					 }

					 // A second press on the same cell within the system double-click time counts
					 // as a double click. Moving to a new cell starts the timer from that first
					 // press there.
					 int nCurrentCellKey = GetCellKey(GridView.FocusedRowHandle, GridView.FocusedColumn.AbsoluteIndex);
					 if (m_MouseDownCellKey == nCurrentCellKey)
					 {
						 int nCurrentClickTick = System.Environment.TickCount;
						 int nCurDoubleClickTime = System.Windows.Forms.SystemInformation.DoubleClickTime;
						 // E.g. with a 500 ms double-click time, presses at ticks 10000 and 10300
						 // on the same cell give 300 <= 500 and open the popup; 10300 then becomes
						 // the new base.
						 if (nCurrentClickTick - m_previousClick <= nCurDoubleClickTime)
						 {
							 m_repositoryItemCheckEdit_DoubleClick(sender, e);
						 }
						 m_previousClick = nCurrentClickTick;
					 }
					 else
					 {
						 m_MouseDownCellKey = nCurrentCellKey;
						 m_previousClick = System.Environment.TickCount;
					 }
				 }
			 }
			 else
			 {
				 m_StopCheck = false;
			 }
		 }

		 /// <summary>
		 /// Cancels the change and restores the old value whenever the last press hit the label
		 /// part, so a click on the label leaves the check state as it was.
		 /// </summary>
		 private void m_repositoryItemCheckEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		 {
			 e.Cancel = m_StopCheck;
			 if (m_StopCheck)
			 {
				 e.NewValue = e.OldValue;
			 }
		 }
		 /// <summary>
		 /// Empty hook raised by every cell's check edit on a check change; subclasses override it.
		 /// </summary>
		 protected virtual void OnRepositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Returns the stored label object as is, without converting it to a string.
		/// </summary>
		public object GetRowCellLabel(int nRowIndex, int nColumnIndex)
		{
			return m_LabelDatasource.Rows[nRowIndex][nColumnIndex];
		}
		/// <summary>
		/// The value is stored even during batch updates; only the refresh and notification are
		/// skipped while this op or the manager is updating. Caption is reset so the display relies
		/// on the custom-drawn label. With bAfterEdited, the manager gets the focused row and
		/// column along with the new value.
		/// </summary>
		public void SetRowCellLabel(int nRowIndex, int nColumnIndex, object vValue, bool bAfterEdited = false)
		{
			m_LabelDatasource.Rows[nRowIndex][nColumnIndex] = vValue;
			if (IsUpdating) return;
			if (GridOpManager.IsUpdating) return;

			m_repositoryItemCheckEdit = GetRepositoryItemCheckEdit(nRowIndex, nColumnIndex);
			m_repositoryItemCheckEdit.Caption = "";
			GridView.RefreshRowCell(nRowIndex, GridView.Columns[nColumnIndex]);
			if (bAfterEdited)
			{
				CellValueChangedEventArgs oEvent = new CellValueChangedEventArgs(GridView.FocusedRowHandle, GridView.FocusedColumn,vValue);
				GridOpManager.OnGridEditLabelChanged(GridView, this, oEvent);
			}
		}

	}
}
