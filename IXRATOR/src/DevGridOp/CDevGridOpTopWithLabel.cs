///////////////////////////////////////////////////////////////////////
// 根据项目特点自行编写
///////////////////////////////////////////////////////////////////////

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

using IXRATOR.Properties;
///////////////////////////////////////////////////////////////////////////
namespace IXRATOR.DevGridOp
{
    /// <summary>
    /// 顶部下拉多选框带标签
    /// </summary>
    public class CDevGridOpTopWithLabel : CDevGridOpCheckEditWithLabel
    {
        /// <summary>
        /// Passes every argument unchanged to CDevGridOpCheckEditWithLabel, adding
        /// DevGridPosition.Main as the position. Nothing else is set up here, so the editors,
        /// labels and read-only handling all come from that base class and from the manager passed
        /// in, which the section shares with the other grids.
        /// </summary>
        public CDevGridOpTopWithLabel(CDevGridOpManager oGridOpManager
            , GridControl oGrid
            , int nColumnsCount, int nRowsCount)
            : base(oGridOpManager, oGrid
        , DevGridPosition.Main, nColumnsCount, nRowsCount)
        {

        }
    }

}
