///////////////////////////////////////////////////////////////////////
// 根据项目特点自行编写
///////////////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using IXRATOR.Properties;
using System.Drawing;
///////////////////////////////////////////////////////////////////////////
#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// Keeps a set of grid sections aligned: scroll bars, focus, row height, column width and
    /// read-only state are pushed from here to every registered section.
    /// </summary>
    public class CDevGridOpManager
    {
        public CDevGridOpManager(Form oParentForm
            , DevExpress.XtraEditors.HScrollBar oHScrollBar
            , DevExpress.XtraEditors.VScrollBar oVScrollBar)
        {
            m_ParentForm = oParentForm;
            if (m_ParentForm != null)
            {
                m_ParentForm.ResizeBegin += new EventHandler(m_ParentForm_ResizeBegin);
                m_ParentForm.ResizeEnd += new EventHandler(m_ParentForm_ResizeEnd);
                m_ParentForm.Resize += new EventHandler(m_ParentForm_Resize);
            }
            // Autoscaling is turned off on the parent form because the scroll and size arithmetic
            // here assumes fixed pixel sizes.
            StopAutoSize();
            m_HScrollBar = oHScrollBar;
            m_VScrollBar = oVScrollBar;
            if (m_HScrollBar != null)
            { m_HScrollBar.ValueChanged += new EventHandler(m_HScrollBar_ValueChanged); }
            if (m_VScrollBar != null)
            { m_VScrollBar.ValueChanged += new EventHandler(m_VScrollBar_ValueChanged); }
        }
        /// <summary>
        /// While updating, scroll-bar handlers, refreshes, resize clamping and outgoing edit and
        /// menu events are all suppressed. Calls do not nest: the first EndUpdate clears the flag.
        /// </summary>
        public void BeginUpdate() { m_IsUpdating = true; }
        public void EndUpdate(bool bForceRefresh = false)
        {
            m_IsUpdating = false;
            if (bForceRefresh == true)
            { Refresh(); }
        }
        public void Refresh()
        {
            // Grids are formatted before the scroll maxima are computed, because the maxima read
            // the grid's current view info.
            if (IsUpdating == true) { return; }

            FormatGrids();
            RefreshScrollBarsMaximum();
        }

        //////////////////////////////////////////////////////////////////////////////////////

        #region GirdOp节点的事件触发
        #endregion

        #region 属性
        public ControlPopSpinTrack PopSpinTrack
        {
            get { return m_PopSpinTrack; }
            set { m_PopSpinTrack = value; }
        }
        public Form ParentForm { get { return m_ParentForm; } }
        private const int C_DefaultRowHeight = 25;
        public int DefaultRowHeight
        {
            get { return m_DefaultRowHeight; }
            set
            {
                if (m_DefaultRowHeight == value)
                    return;
                m_DefaultRowHeight = value;
                // Only side and main grids take the new height; header rows keep their own height.
                foreach (CDevGridOpBase item in m_List)
                {
                    if (item.IsTopBottomGrid == false)
                    {
                        item.GridView.RowHeight = m_DefaultRowHeight;
                    }
                }
            }
        }

        #endregion

        #region GridOp事件的对外通知
        //编辑框修改
        public delegate void GridEditValueChangedHandler(object sender, CGridEditValueChangedArgs e);
        public event GridEditValueChangedHandler GridEditValueChanged = null;
        //标签修改
        public event GridEditValueChangedHandler GridEditLabelChanged = null;
        internal void OnGridEditorValueChanged(object sender, CDevGridOpBase oGridOp, CellValueChangedEventArgs e)
        {
            if (m_IsUpdating)
                return;
            if (GridEditValueChanged != null)
            {
                CGridEditValueChangedArgs gridRowEditValueChanged
                    = new CGridEditValueChangedArgs(oGridOp, e.RowHandle, e.Column.AbsoluteIndex, e.Value);
                GridEditValueChanged(sender, gridRowEditValueChanged);
            }
        }
        internal void OnGridEditLabelChanged(object sender, CDevGridOpBase oGridOp, CellValueChangedEventArgs e)
        {
            if (m_IsUpdating)
                return;
            if (GridEditLabelChanged != null)
            {
                CGridEditValueChangedArgs gridRowEditLabelChanged
                    = new CGridEditValueChangedArgs(oGridOp, e.RowHandle, e.Column.AbsoluteIndex, e.Value);
                GridEditLabelChanged(sender, gridRowEditLabelChanged);
            }
        }

        //弹出菜单
        public delegate void GridPopupMenuHandler(object sender, CGridPopupMenuArgs e);
        public event GridPopupMenuHandler GridPopupMenuEvt = null;
        internal void OnGridPopupMenuEvt(object sender, CDevGridOpBase oGridOp, CGridPopupMenuArgs e)
        {
            if (m_IsUpdating)
                return;
            if (GridPopupMenuEvt != null)
            { GridPopupMenuEvt(sender, e); }
        }
        #endregion
        //////////////////////////////////////////////////////////////////////////////
        #region 内部实现
        Form m_ParentForm = null;
        List<CDevGridOpBase> m_List = new List<CDevGridOpBase>();
        //格式化当前选中行列字段
        int m_FocusRowIndex = -1;
        int m_FocusColumnIndex = -1;

        //更新滚动条
        DevExpress.XtraEditors.HScrollBar m_HScrollBar = null;
        DevExpress.XtraEditors.VScrollBar m_VScrollBar = null;

        public void CalcDefaultRowHeight(Size szMainGrid)
        {
            int nDefaultRowHeight = C_DefaultRowHeight;
            // The result is computed but never stored, so calling this changes nothing.
            int nViewRowsCount = szMainGrid.Height / nDefaultRowHeight;
        }
        //单元格的宽高
        int m_DefaultRowHeight = C_DefaultRowHeight;
        int m_DefaultColumnWidth = 50;
        //暂时设置为偶数，否则列对齐就有问题
        public int DefaultColumnWidth
        {
            get { return m_DefaultColumnWidth; }
            set
            {
                if (m_DefaultColumnWidth == value)
                    return;
                m_DefaultColumnWidth = value;
                Refresh();
            }

        }

        //添加窗体
        public void Add(CDevGridOpBase oGridOp)
        {
            m_List.Add(oGridOp);
            if (m_PointedReadOnly)
            { oGridOp.PointedReadOnly = true; }
            // Each grid takes the form's font so that row heights and text match across sections.
            if (m_ParentForm != null)
            { oGridOp.Grid.Font = m_ParentForm.Font; }
        }
        public void RefreshScrollBarsMaximum()
        {
            if (IsUpdating == true) { return; }
            foreach (CDevGridOpBase grid in m_List)
            {
                // Only the main grid drives the scroll ranges; the other sections follow it.
                if (grid.IsMainGrid == false)
                    continue;

                GridViewInfo gridViewInfo = grid.GridViewInfo;
                int nDefaultColumnWidth = DefaultColumnWidth;
                if (m_HScrollBar != null)
                {
                    m_HScrollBar.Minimum = 0;
                    //小步距离
                    m_HScrollBar.SmallChange = nDefaultColumnWidth;
                    //大步距离
                    m_HScrollBar.LargeChange = nDefaultColumnWidth;
                    //indictor width
                    int nIndictorWidth = 0;
                    if (grid.GridView.OptionsView.ShowIndicator)
                    {
                        nIndictorWidth = grid.GridView.IndicatorWidth;
                    }

                    //可滚动列数 = 总数 - viewport区域可显示的列数 +1
                    if (grid.ColumnsCount * nDefaultColumnWidth <= grid.Grid.Width)
                        m_HScrollBar.Maximum = 0;
                    else
                        m_HScrollBar.Maximum = grid.ColumnsCount * nDefaultColumnWidth - (grid.Grid.Width - nIndictorWidth) + nDefaultColumnWidth;

                    if (m_HScrollBar.Maximum < 0)
                        m_HScrollBar.Maximum = 0;

                }
                if (m_VScrollBar != null)
                {
                    m_VScrollBar.Minimum = 0;
                    // The vertical bar counts rows, not pixels, and its value becomes TopRowIndex
                    // directly.
                    m_VScrollBar.SmallChange = 1;
                    m_VScrollBar.LargeChange = 1;
                    //quick calc
                    //可滚动行数 = 总数 - viewport区域可显示的行数 + 1
                    int nDefaultRowHeight = DefaultRowHeight + 1;
                    int nVerContextBoxHeight = 0;
                    int nViewRowsCount = (int)((float)grid.Grid.Height / nDefaultRowHeight);
                    if (nViewRowsCount * nDefaultRowHeight > grid.Grid.Height)
                    {
                        nViewRowsCount--;
                        nVerContextBoxHeight = 0;
                    }
                    //兼容低于1.3.2版本
                    if (gridViewInfo.RowsInfo.Count > 0)
                    {
                        nViewRowsCount = gridViewInfo.RowsInfo.Count;
                        if (nViewRowsCount * nDefaultRowHeight > gridViewInfo.Bounds.Height)
                        {
                            nViewRowsCount--;
                            nVerContextBoxHeight = 0;
                        }
                    }

                    // Example: 40 rows with 10 visible give a maximum of 30. When all rows fit,
                    // the maximum is 0.
                    if (nViewRowsCount >= grid.RowsCount)
                        m_VScrollBar.Maximum = 0;
                    else
                        m_VScrollBar.Maximum = grid.RowsCount - nViewRowsCount + nVerContextBoxHeight;

                    if (m_VScrollBar.Maximum < 0)
                        m_VScrollBar.Maximum = 0;
                }
            }
            ManageScrollBarsAuto();
        }
        public void ManageScrollBarsAuto()
        {
            if (m_HScrollBar != null)
            {
                // A bar stays enabled only while there is something to scroll.
                m_HScrollBar.Enabled = (m_HScrollBar.Maximum > 0);
            }
            if (m_VScrollBar != null)
            {
                m_VScrollBar.Enabled = (m_VScrollBar.Maximum > 0);
            }
        }
        public void StopAutoSize()
        {
            if (m_ParentForm != null)
            {
                m_ParentForm.AutoScaleMode = AutoScaleMode.None;
                m_ParentForm.AutoSize = false;
            }
        }
        //窗体尺寸改变，仅支持默认initscale = 100%
        Size m_FormMinSize = new Size(0, 0);
        Size m_FormMaxSize = new Size(0, 0);
        /// <summary>
        /// When min and max are given the wrong way round on an axis, they are swapped for that
        /// axis.
        /// </summary>
        public void SetFormSizeLimited(Size szMinSize, Size szMaxSize)
        {
            m_FormMinSize = szMinSize;
            m_FormMaxSize = szMaxSize;
            if (m_FormMaxSize.Width < m_FormMinSize.Width)
            {
                m_FormMaxSize.Width = szMinSize.Width;
                m_FormMinSize.Width = szMaxSize.Width;
            }
            if (m_FormMaxSize.Height < m_FormMinSize.Height)
            {
                m_FormMaxSize.Height = szMinSize.Height;
                m_FormMinSize.Height = szMaxSize.Height;
            }
        }
        private ControlPopSpinTrack m_PopSpinTrack = null;
        bool FireByCode = false;
        private void m_ParentForm_Resize(object sender, EventArgs e)
        {
        }
        private void m_ParentForm_ResizeEnd(object sender, EventArgs e)
        {
            AdjustFormSize();
        }
        private void m_ParentForm_ResizeBegin(object sender, EventArgs e)
        {
        }
        private void AdjustFormSize()
        {
            // FireByCode stops the form's own Size change from re-entering here.
            if (m_IsUpdating || FireByCode)
                return;
            // A maximum width under 10 means no limit was set, so no clamping happens.
            if (m_FormMaxSize.Width < 10)
                return;
            Size szSize = m_ParentForm.Size;
            if (m_ParentForm.Width > m_FormMaxSize.Width)
                szSize.Width = m_FormMaxSize.Width;
            if (m_ParentForm.Height > m_FormMaxSize.Height)
                szSize.Height = m_FormMaxSize.Height;

            // The minimum is checked after the maximum, so it wins if the two conflict.
            if (m_ParentForm.Width < m_FormMinSize.Width)
                szSize.Width = m_FormMinSize.Width;
            if (m_ParentForm.Height < m_FormMinSize.Height)
                szSize.Height = m_FormMinSize.Height;

            FireByCode = true;
            m_ParentForm.Size = szSize;
            FireByCode = false;
        }
        public void SuspendLayout()
        {
            if (m_ParentForm != null)
            {
                m_ParentForm.SuspendLayout();
            }
        }
        public void ResumeLayout()
        {
            if (m_ParentForm != null)
            {
                m_ParentForm.ResumeLayout(false);
            }
        }
        #endregion

        #region 滚动条给GridOp传递相对位置
        void m_VScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating == true) { return; }
            foreach (CDevGridOpBase item in m_List)
            {
                if (item.IsLeftRightGrid || item.IsMainGrid)
                {
                    item.BeginUpdate();
                    // Side grids and the main grid share the row scroll; header grids do not
                    // scroll vertically.
                    item.GridView.TopRowIndex = m_VScrollBar.Value;
                    item.EndUpdate();
                }
            }

        }
        void m_HScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating == true) { return; }

            int nDefaultColumnWidth = DefaultColumnWidth;
            //移动距离大于一定数量才能触发滚动，iVersion2.2
            // The column edge nearest the bar: half a column or more rounds up.
            int nColumn = (m_HScrollBar.Value + nDefaultColumnWidth / 2) / nDefaultColumnWidth;
            int nColumnCoord = nColumn * nDefaultColumnWidth;

            foreach (CDevGridOpBase item in m_List)
            {
                if (item.IsTopBottomGrid == true || item.IsMainGrid == true)
                {
                    // A grid moves only once the bar passes half a column beyond the grid's current
                    // offset, and then straight to the column edge nearest the bar.
                    int nLeftCoord = item.GridView.LeftCoord;
                    if (nLeftCoord != m_HScrollBar.Value)
                    {
                        //右移
                        if (m_HScrollBar.Value >= item.GridView.LeftCoord + nDefaultColumnWidth / 2)
                            nLeftCoord = nColumnCoord;
                        //左移
                        else if (m_HScrollBar.Value < item.GridView.LeftCoord - nDefaultColumnWidth / 2)
                            nLeftCoord = nColumnCoord;
                    }
                    if (item.GridView.LeftCoord != nLeftCoord)
                    {
                        item.BeginUpdate();
                        item.GridView.LeftCoord = nLeftCoord;
                        item.EndUpdate();
                    }
                }
            }
        }
        public void SetHScrollBarValueNoFireEvent(int nValue)
        {
            // The flag keeps the bar's ValueChanged from scrolling the grids again. An
            // out-of-range value is dropped silently. The flag is cleared even if it was set
            // before this call.
            m_IsUpdating = true;
            try
            {
                m_HScrollBar.Value = nValue;
            }
            catch (Exception)
            { }
            m_IsUpdating = false;
        }
        public void SetVScrollBarValueNoFireEvent(int nValue)
        {
            m_IsUpdating = true;
            try
            {
                m_VScrollBar.Value = nValue;
            }
            catch (Exception)
            { }
            m_IsUpdating = false;
        }
        #endregion

        #region 当前焦点属性给同步
        public int FocusRowIndex
        {
            get { return m_FocusRowIndex; }
        }
        public int FocusColumnIndex
        {
            get { return m_FocusColumnIndex; }
        }
        public void ResetMainFocusChanged(object senderExcept)
        {
            // -1 means no cell is focused in the main grid.
            m_FocusRowIndex = -1;
            m_FocusColumnIndex = -1;
            RefreshMainFocus(senderExcept);
        }
        public void RefreshMainFocus(object senderExcept)
        {
            foreach (CDevGridOpBase item in m_List)
            {
                if (item.IsTopBottomGrid == true || item.IsLeftRightGrid == true)
                {
                    if (senderExcept != null)
                    {
                        // The grid view that raised the change is skipped so that it does not
                        // refresh itself while handling its own event.
                        if (senderExcept != item.GridView)
                        {
                            item.RefreshData();
                        }
                    }
                    else
                    {
                        item.RefreshData();
                    }
                }
                else if (item.IsMainGrid == true)
                {
                    // The main grid is refreshed only when its indicator column is shown,
                    // presumably because that is where the focus mark appears.
                    if (item.GridView.OptionsView.ShowIndicator)
                        item.RefreshData();
                }
            }
        }
        public void SetMainGridFocusCell(int nRowIndex, int nColumnIndex)
        {
            m_FocusRowIndex = nRowIndex;
            m_FocusColumnIndex = nColumnIndex;
            RefreshMainFocus(null);
        }
        public void OnGridView_OnFocusedRowChanged(CDevGridOpBase oGridOp, object sender, FocusedRowChangedEventArgs e)
        {
            // Only focus in the main grid is recorded; side grids just redraw to follow it.
            if (oGridOp.IsMainGrid == true)
                m_FocusRowIndex = e.FocusedRowHandle;
            foreach (CDevGridOpBase item in m_List)
            {
                if (item == oGridOp)
                    continue;
                if (item.IsLeftRightGrid == true)
                {
                    item.RefreshData();
                }
            }
        }
        public void OnGridView_OnFocusedColumnChanged(CDevGridOpBase oGridOp, object sender, FocusedColumnChangedEventArgs e)
        {
            if (oGridOp.IsMainGrid == true)
                m_FocusColumnIndex = e.FocusedColumn.AbsoluteIndex;
            foreach (CDevGridOpBase item in m_List)
            {
                if (item == oGridOp)
                    continue;
                if (item.IsTopBottomGrid == true)
                {
                    item.RefreshData();
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////
        /// 除了鼠标滚轮，上下左右方向等等都会触发改变，有点烦人
        /// 屏蔽一部分的滚动同步
        #region 不用从各方向同步滚动
        public void OnGridView_LeftCoordChanged(CDevGridOpBase oGridOp, object sender, EventArgs e)
        {
            foreach (CDevGridOpBase item in m_List)
            {
                if (item == oGridOp)
                    continue;
                if (item.IsTopBottomGrid == true || item.IsMainGrid == true)
                {
                    // BeginUpdate on the target is meant to stop its own LeftCoordChanged from
                    // echoing back through this manager.
                    item.BeginUpdate();
                    item.GridView.LeftCoord = oGridOp.GridView.LeftCoord;
                    item.EndUpdate();
                }
            }
        }
        public void OnGridView_TopRowChanged(CDevGridOpBase oGridOp, object sender, EventArgs e)
        {
            foreach (CDevGridOpBase item in m_List)
            {
                if (item == oGridOp)
                    continue;
                if (item.IsLeftRightGrid == true || item.IsMainGrid == true)
                {
                    item.BeginUpdate();
                    item.GridView.TopRowIndex = oGridOp.GridView.TopRowIndex;
                    item.EndUpdate();
                }
            }
        }
        #endregion
        #endregion

        #region 行列公共特性
        public void FormatGrids()
        {
            if (IsUpdating == true) { return; }

            foreach (CDevGridOpBase item in m_List)
            {
                item.FormatGrid();
            }

        }
        #endregion

        #region 用户权限控制
        //高手权限操作由于时序问题，必须统一同步
        bool m_PointedReadOnly = false;
        public bool IsUpdating
        {
            get
            {
                return m_IsUpdating;
            }
        }

        bool m_IsUpdating = false;

        public void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            m_PointedReadOnly = readOnly;
            foreach (CDevGridOpBase item in m_List)
            {
                item.PointedReadOnly = readOnly;
            }

        }
        #endregion
    }
}
