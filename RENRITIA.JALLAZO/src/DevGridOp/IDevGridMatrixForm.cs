using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;


using log4net;

#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// Contract for a grid-based matrix editing form; default sizes are reapplied after the grid
    /// data is cleared.
    /// </summary>
    public interface IDevGridMatrixForm
    {
        /// <summary>
        /// 计算困此的适合宽度
        /// 这个宽度用于清空grid数据后设置修改
        /// </summary>
        /// <returns></returns>
        int CalcDefaultColumnWidth();

        /// <summary>
        /// 计算困此的适合高度
        /// 这个高度用于清空grid数据后设置修改
        /// </summary>
        /// <returns></returns>
        int CalcDefaultRowHeight();

        /// <summary>
        /// Row and column counts bound the r and c indexes passed to the main-grid setters.
        /// </summary>
        int GetRowsCount();
        int GetColumnsCount();

        CModule GetModule();
        Form GetForm();

        CDevGridOpManager GetGridOpManager();

        /// <summary>
        /// 设置窗体的显示边界
        /// </summary>
        void SetFormBounds();

        /// <summary>
        /// 初始化UI
        /// </summary>
        void InitUI();

        /// <summary>
        /// 更新数据（控制器》界面）
        /// </summary>
        /// <param name="bValueToControl"></param>
        void UpdateData(bool bValueToControl);

        /// <summary>
        /// 一次性的设置好所有pop的属性，以免每次显示都设置一次
        /// </summary>
        void SetPopSpinTrackProperties();

        IMatrixModuleData GetMatrixModuleData();

        /// <summary>
        /// bStopRefreshPropertyGrid lets a caller set many cells without refreshing the property
        /// grid on each one.
        /// </summary>
        void SetCheckOfMainGrid(int r, int c, bool bChecked, bool bStopRefreshPropertyGrid);
#if JALLAZO
        void SetCheckLabelOfMainGrid(int r, int c, decimal dValue);
#endif
    }
}
