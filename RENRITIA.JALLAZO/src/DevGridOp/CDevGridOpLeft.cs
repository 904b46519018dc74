/*
 * Configures the left-hand grid. Two spin column kinds, chosen by field name, share one read-only
 * spin editor whose range is set per column from registered min/max entries. The radio column's
 * check edits get the custom check pictures. A click on a spin cell opens the manager's
 * PopSpinTrack popup with that column's range, which handlers of the clicking event may replace.
 * Under the FormMaxtrixStereoDNS option, ShowingEditor locks chosen cells, and SafeReleaseHandlers
 * detaches the constructor's handlers once, guarded by m_bAddHandlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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


namespace RENRITIA.JALLAZO.DevGridOp
{
    public class CDevGridOpLeft : CDevGridOpBase
    {
        /// <summary>
        /// Range registered for one column; IsPan marks columns whose popup track is forced to
        /// whole numbers.
        /// </summary>
        protected class TMinMax
        {
            public decimal MaxValue = 0;
            public decimal MinValue = 0;
            public bool IsPan = false;

            public TMinMax(decimal dMinValue, decimal dMaxValue, bool bIsPan)
            {
                MinValue = dMinValue;
                MaxValue = dMaxValue;
                IsPan = bIsPan;
            }
        }
        RepositoryItemSpinEdit m_RepositoryItemSpinEdit;
        /// <summary>
        /// Number of leading rows whose visible position 2 can't be edited under
        /// FormMaxtrixStereoDNS; 0 turns this lock off.
        /// </summary>
        public int MaxStopEditingRowCount = 0;
        /// <summary>
        /// Per-column ranges keyed by absolute column index.
        /// </summary>
        Dictionary<int, TMinMax> m_MinMaxDict = new Dictionary<int, TMinMax>();

		public CDevGridOpLeft(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount, DevGridCreateDNSOption nCreateDNSOption = DevGridCreateDNSOption.NormalDNS)
			: base(oGridOpManager, oGrid, DevGridPosition.Left, nColumnsCount, nRowsCount, nCreateDNSOption)
		{
            ChangeCheckBoxStyle = true;
            GridView.CustomDrawCell +=new RowCellCustomDrawEventHandler(OnGridView_CustomDrawCell);
            GridView.CustomRowCellEdit +=new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(OnGridView_CustomRowCellEdit);
			GridView.ShowingEditor += new CancelEventHandler(OnGridView_ShowingEditor);
			m_bAddHandlers = true;
		}
		/// <summary>
		/// Removes the base handlers and this class's three view handlers; because the flag is
		/// cleared, a second call does nothing.
		/// </summary>
		public override void SafeReleaseHandlers()
		{
			if (m_bAddHandlers)
			{
				base.SafeReleaseHandlers();
				GridView.CustomDrawCell -= new RowCellCustomDrawEventHandler(OnGridView_CustomDrawCell);
				GridView.CustomRowCellEdit -= new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(OnGridView_CustomRowCellEdit);
				GridView.ShowingEditor -= new CancelEventHandler(OnGridView_ShowingEditor);
				m_bAddHandlers = false;
			}
		}
        protected virtual void OnGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
        }
        /// <summary>
        /// Chooses the editor by column field name. Both spin column kinds get the shared spin
        /// editor. The radio column's existing check edit is restyled in place the first time it is
        /// seen.
        /// </summary>
        protected void OnGridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
			if (e.Column.FieldName == "NumericSpinEditColumn")
			{
				e.RepositoryItem = OnGetRepositoryItem(e.RowHandle, e.Column.AbsoluteIndex);
			}
			else if (e.Column.FieldName == "PanNumericSpinEditColumn")
			{
				e.RepositoryItem = OnGetRepositoryItem(e.RowHandle, e.Column.AbsoluteIndex);
			}
			else if (ChangeCheckBoxStyle && e.Column.FieldName == "RadioButtonColumn")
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
		/// Acts only under FormMaxtrixStereoDNS, and it uses visible positions, so reordering
		/// columns changes which ones are locked. Position 3 is locked in RunMode. Position 2 is
		/// locked for rows below MaxStopEditingRowCount; e.g. with 2, rows 0 and 1 are locked and
		/// row 2 can be edited. Under other options e.Cancel is left as the view set it.
		/// </summary>
		private void OnGridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (CreateDNSOption == DevGridCreateDNSOption.FormMaxtrixStereoDNS)
			{
				int nFocusedColumnIndex = GridView.FocusedColumn.VisibleIndex;
				int nFocusedRowIndex = GridView.FocusedRowHandle;
				if (nFocusedColumnIndex == 3 && RunMode)
				{
					e.Cancel = true;
				}
				else if (nFocusedColumnIndex == 2 && MaxStopEditingRowCount > 0 && nFocusedRowIndex < MaxStopEditingRowCount)
				{
					e.Cancel = true;
				}
				else
					e.Cancel = false;
			}
		}

        /// <summary>
        /// Same row*100+col packing, e.g. row 1, column 4 gives 104.
        /// </summary>
        protected int GetCellKey(int nRow, int nCol)
        {
            return (nRow * 100 + nCol);
        }

        /// <summary>
        /// The first range registered for a column wins; later calls for that column are ignored.
        /// </summary>
        public override void SetColumnMinMax(int nColumnIndex, decimal dMinValue, decimal dMaxValue, bool bIsPan)
        {
            if (!m_MinMaxDict.ContainsKey(nColumnIndex))
            {
                m_MinMaxDict.Add(nColumnIndex, new TMinMax(dMinValue, dMaxValue, bIsPan));
            }
        }


        /// <summary>
        /// One spin editor serves every spin cell, built on first use. Its value-change events are
        /// buffered, and its spin button is hidden when a PopSpinTrack exists so values arrive
        /// through the popup. It is read-only so typing can't change values, and its range starts
        /// at -100..12.
        /// </summary>
        protected RepositoryItem OnGetRepositoryItem(int iRow, int iCol)
        {
            int nKey = GetCellKey(iRow, iCol);
			if (m_RepositoryItemSpinEdit == null)
            {
                m_RepositoryItemSpinEdit = new RepositoryItemSpinEdit();
                m_RepositoryItemSpinEdit.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                m_RepositoryItemSpinEdit.MaxValue = 12;
                m_RepositoryItemSpinEdit.MinValue = -100;
                bool bShowSpin = true;
                if (GridOpManager.PopSpinTrack != null)
                {
                    bShowSpin = false;
                }
				if (m_RepositoryItemSpinEdit.Buttons.Count > 0)
				{
					m_RepositoryItemSpinEdit.Buttons[0].Visible = bShowSpin;
				}
                m_RepositoryItemSpinEdit.EditValueChanging +=new DevExpress.XtraEditors.Controls.ChangingEventHandler(m_RepositoryItemSpinEdit_EditValueChanging);
                m_RepositoryItemSpinEdit.EditValueChanged += new EventHandler(m_RepositoryItemSpinEdit_EditValueChanged);
				m_RepositoryItemSpinEdit.Click += new EventHandler(m_RepositoryItemSpinEdit_Click);
				m_RepositoryItemSpinEdit.ReadOnly = true;
            }

            //Set min max
            if (m_MinMaxDict.ContainsKey(iCol))
            {
                TMinMax item = m_MinMaxDict[iCol];
                m_RepositoryItemSpinEdit.MaxValue = item.MaxValue;
                m_RepositoryItemSpinEdit.MinValue = item.MinValue;
            }
            return m_RepositoryItemSpinEdit;
        }
		/// <summary>
		/// Sets the popup range before showing it. Decimal.ToInt32 truncates toward zero, so
		/// -3.5..12.7 becomes -3..12, and pan columns always get a whole-number track. A column
		/// with no entry uses the general limits, and only if they were set.
		/// </summary>
		protected virtual void m_RepositoryItemSpinEdit_Click(object sender, EventArgs e)
		{
			if (GridOpManager.PopSpinTrack != null)
			{
				int nRowIndex = GridView.FocusedRowHandle;
				int nColumnIndex = GridView.FocusedColumn.AbsoluteIndex;
				if (m_MinMaxDict.ContainsKey(nColumnIndex))
				{
					TMinMax item = m_MinMaxDict[nColumnIndex];
					int nMaxValue = Decimal.ToInt32(item.MaxValue);
					int nMinValue = Decimal.ToInt32(item.MinValue);
					bool bIsFloat = m_PopSpinIsTrackFloat;
					if (item.IsPan)
					{
						bIsFloat = false;
					}
					GridOpManager.PopSpinTrack.SetMaxMinExtend(nMaxValue, nMinValue, bIsFloat, item.IsPan);
				}
				else
				{
					if (m_HasPopSpinTrackLimited)
					{
						GridOpManager.PopSpinTrack.SetMaxMinExtend(m_PopSpinTrackMaxValue, m_PopSpinTrackMinValue, m_PopSpinIsTrackFloat, false);
					}
				}

				CPopSpinClickingArgs oEvent = new CPopSpinClickingArgs(nRowIndex, nColumnIndex);
				// Handlers may replace the range by setting Handled; that replacement goes through
				// SetMaxMin with the general float flag and carries no pan flag.
				this.OnPopSpinClicking(oEvent);
				if (oEvent.Handled)
				{
					GridOpManager.PopSpinTrack.SetMaxMin(oEvent.MaxValue, oEvent.MinValue, m_PopSpinIsTrackFloat);
				}
				GridOpManager.PopSpinTrack.Popup(GridView, nRowIndex, nColumnIndex, null);

			}
		}

        /// <summary>
        /// Empty hooks for subclasses, attached to the shared spin editor when it is built.
        /// </summary>
        protected virtual void m_RepositoryItemSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
        }

		protected virtual void m_RepositoryItemSpinEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {

        }
    }
}
