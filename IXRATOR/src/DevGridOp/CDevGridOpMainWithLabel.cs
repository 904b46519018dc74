/*
 * Places the labelled check-box grid at the main position, with the per-cell editors, label
 * painting and popup handling it inherits, and adds nothing of its own.
 */
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace IXRATOR.DevGridOp
{
    public class CDevGridOpMainWithLabel : CDevGridOpCheckEditWithLabel
    {
        public CDevGridOpMainWithLabel(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount)
            : base(oGridOpManager, oGrid, DevGridPosition.Main, nColumnsCount, nRowsCount)
        {
        }
    }
}
