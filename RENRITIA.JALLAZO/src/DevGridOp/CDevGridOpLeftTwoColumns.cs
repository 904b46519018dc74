/*
 * Configures the left two-column grid. It turns on custom check styling and, in the view's edit
 * event, gives the radio column's check edits the custom pictures. It also carries a virtual click
 * handler that opens the manager's PopSpinTrack popup for the focused cell with the general
 * limits, which clicking-event handlers may replace. Empty drawing and value hooks are left for
 * subclasses.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.JALLAZO.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;


namespace RENRITIA.JALLAZO.DevGridOp
{
    public class CDevGridOpLeftTwoColumns : CDevGridOpBase
    {
		public CDevGridOpLeftTwoColumns(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount)
			: base(oGridOpManager, oGrid, DevGridPosition.LeftTwoColumns, nColumnsCount, nRowsCount, DevGridCreateDNSOption.NormalDNS)
		{
			ChangeCheckBoxStyle = true;
			GridView.CustomDrawCell += new RowCellCustomDrawEventHandler(OnGridView_CustomDrawCell);
			GridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(OnGridView_CustomRowCellEdit);
		}
			
        protected virtual void OnGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
        }
        /// <summary>
        /// Only the radio column is touched. Its check edit, as assigned by the view, is changed in
        /// place, and the Style16 check keeps the pictures from being reassigned on each call.
        /// </summary>
        protected void OnGridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
			if (ChangeCheckBoxStyle && e.Column.FieldName == "RadioButtonColumn")
			{
				RepositoryItemCheckEdit repo = e.RepositoryItem as RepositoryItemCheckEdit;
				if (repo != null)
				{
					if (repo.CheckStyle != DevExpress.XtraEditors.Controls.CheckStyles.Style16)
					{
						repo.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
						repo.PictureChecked = RENRITIA.JALLAZO.Properties.Resources.check_peak;
						repo.PictureUnchecked = RENRITIA.JALLAZO.Properties.Resources.check_off;
					}
				}
			}
        }

		/// <summary>
		/// Packs row and column as row*100+col, e.g. row 0, column 1 gives 1.
		/// </summary>
		protected int GetCellKey(int nRow, int nCol)
		{
            return (nRow * 100 + nCol);
        }

		/// <summary>
		/// Applies the general limits if set, then lets clicking-event handlers replace the range,
		/// then opens the popup on the focused cell with no owner.
		/// </summary>
		protected virtual void m_RepositoryItemSpinEdit_Click(object sender, EventArgs e)
		{
			if (GridOpManager.PopSpinTrack != null)
			{
				if (m_HasPopSpinTrackLimited)
				{
					GridOpManager.PopSpinTrack.SetMaxMin(m_PopSpinTrackMaxValue, m_PopSpinTrackMinValue, m_PopSpinIsTrackFloat);
				}
				int nRowIndex = GridView.FocusedRowHandle;
				int nColumnIndex = GridView.FocusedColumn.AbsoluteIndex;
				CPopSpinClickingArgs oEvent = new CPopSpinClickingArgs(nRowIndex, nColumnIndex);
				this.OnPopSpinClicking(oEvent);
				if (oEvent.Handled)
				{
					GridOpManager.PopSpinTrack.SetMaxMin(oEvent.MaxValue, oEvent.MinValue, m_PopSpinIsTrackFloat);
				}
				GridOpManager.PopSpinTrack.Popup(GridView, nRowIndex, nColumnIndex, null);

			}
		}

		protected virtual void m_RepositoryItemSpinEdit_EditValueChanged(object sender, EventArgs e)
		{
		}

		protected virtual void m_RepositoryItemSpinEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{

		}
    }
}
