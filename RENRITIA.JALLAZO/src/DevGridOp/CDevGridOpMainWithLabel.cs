/*
 * Main-position form of the check-box-with-label grid; label drawing, per-cell check edits, mouse
 * handling and the popup all come unchanged from CDevGridOpCheckEditWithLabel.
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
using RENRITIA.DrawLib;


namespace RENRITIA.JALLAZO.DevGridOp
{
	public class CDevGridOpMainWithLabel : CDevGridOpCheckEditWithLabel
	{
		public CDevGridOpMainWithLabel(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount)
			: base(oGridOpManager, oGrid, DevGridPosition.Main, nColumnsCount, nRowsCount)
		{
        }
	}
}
