/*
 * Sets up the main grid in the NormalDNS layout and turns on both row and column headers once the
 * base constructor has built the view; it adds no other behaviour.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using RENRITIA.JALLAZO.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;


namespace RENRITIA.JALLAZO.DevGridOp
{
	public class CDevGridOpMainRouter : CDevGridOpBase
	{
		public CDevGridOpMainRouter(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount)
			: base(oGridOpManager, oGrid, DevGridPosition.Main, nColumnsCount, nRowsCount, DevGridCreateDNSOption.NormalDNS)
		{
			GridFormat.DisplayRowColumnHeaders(true, true);
		}

	}
}
