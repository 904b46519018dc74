/*
 * Main grid built on the shared base, always at the Main position with the NormalDNS option. It
 * hooks the view's per-cell editor request so that check editors in radio columns switch to
 * Style16 with the check_peak and check_off pictures.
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
using RENRITIA.DrawLib;


namespace RENRITIA.JALLAZO.DevGridOp
{
	/// <summary>
	/// Main grid that restyles check editors in any column whose field name contains
	/// RadioButtonColumn.
	/// </summary>
	public class CDevGridOpMain : CDevGridOpBase
	{
		public CDevGridOpMain(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount)
			: base(oGridOpManager, oGrid, DevGridPosition.Main, nColumnsCount, nRowsCount, DevGridCreateDNSOption.NormalDNS)
		{
			// Every editor request for a cell in this view passes through this handler.
			GridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(GridView_CustomRowCellEdit);
		}

		private void GridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			// A substring match, so numbered variants of the radio column are restyled as well.
			if (ChangeCheckBoxStyle && e.Column.FieldName.IndexOf("RadioButtonColumn") >= 0)
			{
				// The as-cast leaves columns whose editor is not a check editor untouched.
				RepositoryItemCheckEdit repo = e.RepositoryItem as RepositoryItemCheckEdit;
				if (repo != null)
				{
					// Once an item is switched to Style16, later requests for it skip the picture
					// assignment.
					if (repo.CheckStyle != DevExpress.XtraEditors.Controls.CheckStyles.Style16)
					{
						repo.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
						repo.PictureChecked = RENRITIA.JALLAZO.Properties.Resources.check_peak;
						repo.PictureUnchecked = RENRITIA.JALLAZO.Properties.Resources.check_off;
					}
				}
			}
		}
	}
}
