using System;

using IXRATOR.DevGridOp;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DevExpress.XtraGrid.Views.Base;


using DevExpress.Data;
using DevExpress.XtraEditors;

using System.Windows.Forms;
using System.Data;

/// @addtogroup IXRATOR.DevGridOp
/// @{
#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// CDevGridOpBase
    /// @brief GridControl操作类 - 操作一个GridControl的类
    /// </summary>
    public class CDevGridOpBase
    {
        #region 属性定义
        public static Color C_FocusBackColor = Color.FromArgb(70, 130, 180);
        private CDevGridOpManager m_GridOpManager = null;
        private DevGridPosition m_GridPosition;
        private DevExpress.XtraGrid.GridControl m_Grid;
        private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;
        private int m_RowsCount = 0;
        private int m_ColumnsCount = 0;

        private System.Data.DataTable m_Datasource = null;
        protected CDevGridFormat m_GridFormat;
        public bool PopupLabelEditorAfterClick
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_PopupLabelEditorAfterClick; }

            [System.Diagnostics.DebuggerStepThrough()]
            set { m_PopupLabelEditorAfterClick = value; }
        }
        public bool PointedReadOnly
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_PointedReadOnly; }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Pushes the read-only state to GridFormat only when the value actually changes.
                if (m_PointedReadOnly != value)
                {
                    m_PointedReadOnly = value;
                    GridFormat.SetReadOnly(m_PointedReadOnly);
                }
            }
        }
        #region 私有成员
        protected Color m_SkinBackColor = Color.Empty;  //换肤前缺省背景色
        private bool m_FiredByCellValueChanging = false;
        private bool m_IsUpdating = false;
        private bool m_BeginDataUpdate = false;
        private bool m_PopupLabelEditorAfterClick = false;
        public bool IdentifiersReadOnly = false;

        // PopSinTrack控件
        public PopSpinClickingHandler PopSpinClicking = null;

        protected bool m_HasPopSpinTrackLimited = false;
        protected int m_PopSpinTrackMinValue = -100;
        protected int m_PopSpinTrackMaxValue = 12;
        protected bool m_PopSpinIsTrackFloat = false;

        // 存取行头
        protected bool m_DisplayRowHeader = false;

        private int m_OldMouseHitRowIndex = -1;
        private int m_OldMouseHitColumnIndex = -1;

        private bool m_MainGridMouseDown = false;
        private bool m_ChangeCheckBoxStyle = false;
        private bool m_PointedReadOnly = false;

        #endregion
        /// <summary>
        /// MouseHitRowIndex
        /// @brief 鼠标位置上下文行号
        /// </summary>
        public int MouseHitRowIndex
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_OldMouseHitRowIndex; }
        }
        /// <summary>
        /// MouseHitColumnIndex
        /// @brief 鼠标位置上下文列号
        /// </summary>
        public int MouseHitColumnIndex
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_OldMouseHitColumnIndex; }
        }
        // 发送PopSin开始显示事件
        protected void OnPopSpinClicking(CPopSpinClickingArgs e)
        {
            if (PopSpinClicking != null)
            {
                PopSpinClicking(this, e);
            }
        }
        /// <summary>
        /// SetPopSpinTrackMaxMin
        /// @brief 设置PopSpinTrack的最大值最小值
        /// @param bIsTrackFloat 是否浮点
        /// </summary>
        public void SetPopSpinTrackMaxMin(int nMax, int nMin, bool bIsTrackFloat)
        {
            m_PopSpinTrackMaxValue = nMax;
            m_PopSpinTrackMinValue = nMin;
            m_PopSpinIsTrackFloat = bIsTrackFloat;
            m_HasPopSpinTrackLimited = true;
        }
        public bool ChangeCheckBoxStyle
        {
            get { return m_ChangeCheckBoxStyle; }
            set { m_ChangeCheckBoxStyle = value; }
        }
        public bool IsUpdating
        {
            get { return m_IsUpdating; }
        }
        public void BeginUpdate()
        {
            m_IsUpdating = true;
        }
        public void EndUpdate()
        {
            m_IsUpdating = false;
        }
        public CDevGridFormat GridFormat
        {
            get { return m_GridFormat; }
        }
        #endregion
        #region 方法定义
        /// <summary>
        /// Constructor - CDevGridOpBase
        /// @param nRowsCount Grid控件的行数
        /// @param nColumnsCount Grid控件的列数
        /// </summary>
#if JALLAZO
        // What the JALLAZO grids (003 DevGridOp) ask of their base.
        protected bool m_bAddHandlers;
        public DevGridCreateDNSOption CreateDNSOption;

        public CDevGridOpBase(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, DevGridPosition eGridPosition, int nColumnsCount, int nRowsCount, DevGridCreateDNSOption eCreateDNSOption)
            : this(oGridOpManager, oGrid, eGridPosition, nColumnsCount, nRowsCount, (int)eCreateDNSOption)
        {
            CreateDNSOption = eCreateDNSOption;
        }

        /// <summary>Whether the design whose dialog holds this grid runs on a device.</summary>
        public bool RunMode
        {
            get
            {
                IDevGridMatrixForm form = m_Grid.FindForm() as IDevGridMatrixForm;
                return form != null && form.GetModule().View != null && form.GetModule().View.RunMode;
            }
        }

        /// <summary>Detaches the view handlers the constructor attached.</summary>
        public virtual void SafeReleaseHandlers()
        {
            m_GridView.FocusedColumnChanged -= new FocusedColumnChangedEventHandler(m_GridView_FocusedColumnChanged);
            m_GridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(m_GridView_FocusedRowChanged);
            m_GridView.MouseMove -= new MouseEventHandler(m_GridView_MouseMove);
            m_GridView.MouseLeave -= new EventHandler(m_GridView_MouseLeave);
            m_GridView.CellValueChanged -= new CellValueChangedEventHandler(m_GridView_CellValueChanged);
            m_GridView.MouseDown -= new MouseEventHandler(m_GridView_MouseDown);
            m_GridView.MouseUp -= new MouseEventHandler(m_GridView_MouseUp);
        }

        /// <summary>A column's value range; the grids with ranged columns keep it.</summary>
        public virtual void SetColumnMinMax(int nColumnIndex, decimal dMinValue, decimal dMaxValue, bool bIsPan)
        {
        }
#endif

        public CDevGridOpBase(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, DevGridPosition eGridPosition, int nColumnsCount, int nRowsCount
            , int nCreateDNSOption = 0)
        {
            m_GridOpManager = oGridOpManager;
            m_Grid = oGrid;
            m_RowsCount = nRowsCount;
            m_ColumnsCount = nColumnsCount;

            m_GridView = (oGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView);
            m_GridPosition = eGridPosition;  //存储该Grid所处的位置

            m_GridView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(m_GridView_FocusedColumnChanged);
            m_GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(m_GridView_FocusedRowChanged);
            m_GridView.MouseMove += new MouseEventHandler(m_GridView_MouseMove);
            m_GridView.MouseLeave += new EventHandler(m_GridView_MouseLeave);
            m_GridView.RowCellStyle += new RowCellStyleEventHandler(m_GridView_RowCellStyle);
            m_GridView.TopRowChanged += new EventHandler(m_GridView_TopRowChanged);
            m_GridView.LeftCoordChanged += new EventHandler(m_GridView_LeftCoordChanged);
            m_GridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(m_GridView_ShowingEditor);
            m_GridView.CellValueChanging += new CellValueChangedEventHandler(m_GridView_CellValueChanging);
            m_GridView.CellValueChanged += new CellValueChangedEventHandler(m_GridView_CellValueChanged);
            m_GridView.MouseDown += new MouseEventHandler(m_GridView_MouseDown);
            m_GridView.MouseUp += new MouseEventHandler(m_GridView_MouseUp);

            m_GridFormat = new CDevGridFormat(this, oGrid);

            // Wraps table creation and formatting in BeginInit/BeginDataUpdate. The finally block
            // always pairs them, even if building the table throws.
            OnBeginInit();
            try
            {
                //创建内部数据表
                CDevGridDatasource oDatasource = CDevGridDatasource.CreateDatasource(eGridPosition, nColumnsCount, nRowsCount, nCreateDNSOption);

                //指定Grid的DataSource为内部数据表
                m_Grid.DataSource = oDatasource.Datasource;
                m_Datasource = oDatasource.Datasource;

                // Fetched again after the data source is bound, so the field points at whatever
                // MainView is after binding.
                m_GridView = (oGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView);

                // Forces the control to build its view before PopulateColumns, so columns are
                // generated from the table just assigned.
                m_Grid.ForceInitialize();

                m_GridView.PopulateColumns();

                //格式化Grid中列标题和行标题
                if (IsTopBottomGrid)
                {
                    // Clamped to 1 so a zero or negative row count cannot divide by zero. For
                    // example, a 62-pixel-high control with 3 rows gives (62 - 2) / 3 = 20 pixels
                    // per row.
                    int nRowCount = nRowsCount;
                    if (nRowCount < 1)
                        nRowCount = 1;
                    m_GridView.RowHeight = ((m_Grid.Height - 2) / nRowCount);
                }
                else
                    m_GridView.RowHeight = m_GridOpManager.DefaultRowHeight;

                m_GridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                m_GridFormat.SetColumnsHAlignment(DevExpress.Utils.HorzAlignment.Center);

                m_Grid.Resize += new EventHandler(m_Grid_Resize);
                if (!IsMainGrid)
                {
                    m_GridView.GotFocus += new EventHandler(m_GridView_GotFocus);
                }
            }
            finally
            {
                OnEndInit();
            }
        }


        protected void m_GridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsMainGrid)
                return;

            // A non-null hit info marks a press on the main grid. The next MouseLeave then keeps
            // the hovered cell instead of clearing it.
            GridHitInfo oHitInfo = m_GridView.CalcHitInfo(e.Location);
            if (oHitInfo != null)
            {
                m_MainGridMouseDown = true;
            }
        }
        protected void m_GridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point oScreenLocation = m_Grid.PointToScreen(e.Location);

                // Skipped if another handler already handled the click. Marking it handled
                // afterwards stops a second popup for the same event.
                if (!DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled)
                {
                    // Uses the focused cell, not the cell under the mouse. FocusedColumn must not
                    // be null at this point.
                    CGridPopupMenuArgs oArgs = new CGridPopupMenuArgs(this, m_GridView.FocusedRowHandle,
                        m_GridView.FocusedColumn.AbsoluteIndex, oScreenLocation);
                    oArgs.PointedReadOnly = PointedReadOnly;
                    // Bounds are relative to the form's client area, so a menu or editor can be
                    // placed over the cell.
                    oArgs.FocusCellBoundsOnForm = GetFocusCellBoundsOnForm();
                    m_GridOpManager.OnGridPopupMenuEvt(sender, this, oArgs);

                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Reports a committed value only when it did not come from the CellValueChanging path,
        /// which has already notified the manager; edits made between BeginUpdate and EndUpdate are
        /// not reported at all.
        /// </summary>
        protected virtual void m_GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (m_IsUpdating) return;
            if (m_FiredByCellValueChanging == false)
            {
                m_GridOpManager.OnGridEditorValueChanged(GridView, this, e);
            }
        }
        /// <summary>
        /// Runs while the user is still typing, before the edit is committed. The value is written
        /// straight into the row so the data source matches the screen, except in the identifier
        /// cell (the last column of a left/right grid, or the last row of the Top grid), where
        /// writing is skipped. The manager is notified in every case.
        /// </summary>
        protected virtual void m_GridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (m_IsUpdating) return;

            // Set for the whole handler and cleared in finally, so the CellValueChanged raised by
            // SetRowCellValue below is not reported to the manager a second time.
            m_FiredByCellValueChanging = true;
            try
            {
                bool bSetValue = true;  // 是否给表格进行赋值
                if (IsLeftRightGrid)  //左右表格
                {
                    // 按下最后一格控制，不赋值，则导致该格内值未调用GridView.SetRowCellValue赋值的正常情况，从而数据源无法更新，但是画面有修改
                    // 造成下一次属性刷新取值时，仍然是未修改的值
                    if (m_GridView.FocusedColumn.AbsoluteIndex == m_ColumnsCount - 1)
                    {
                        bSetValue = false;
                    }
                }
                else if (GridPosition == DevGridPosition.Top)  //上下表格
                {
                    // 按下最后一格控制，不赋值，则导致该格内值未调用GridView.SetRowCellValue赋值的正常情况，从而数据源无法更新，但是画面有修改
                    // 造成下一次属性刷新取值时，仍然是未修改的值
                    if (m_GridView.FocusedRowHandle == m_RowsCount - 1)
                    {
                        bSetValue = false;
                    }
                }
                if (bSetValue)  // 为True才赋值
                {
                    m_GridView.SetRowCellValue(e.RowHandle, e.Column, e.Value);
                }

                m_GridOpManager.OnGridEditorValueChanged(GridView, this, e);
            }
            finally
            {
                m_FiredByCellValueChanging = false;
            }
        }
        /// <summary>
        /// Cancels the editor for columns marked read-only in GridFormat. The identifier cell (last
        /// column of a left/right grid, last row of the Top grid) can also be locked through
        /// IdentifiersReadOnly. Other positions leave e.Cancel untouched.
        /// </summary>
        private void m_GridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsLeftRightGrid)  //左右表格
            {
                bool bColumnReadonly = GridFormat.GetColumnReadOnly(m_GridView.FocusedColumn.AbsoluteIndex);
                if (bColumnReadonly)
                {
                    e.Cancel = bColumnReadonly;
                }
                else
                {
                    if (m_GridView.FocusedColumn.AbsoluteIndex == m_ColumnsCount - 1)
                    {
                        if (IdentifiersReadOnly)
                            e.Cancel = true;
                        else
                            e.Cancel = false;
                    }
                }
            }
            else if (GridPosition == DevGridPosition.Top)  //上下表格
            {
                bool bColumnReadonly = GridFormat.GetColumnReadOnly(m_GridView.FocusedColumn.AbsoluteIndex);
                if (bColumnReadonly)
                {
                    e.Cancel = bColumnReadonly;
                }
                else
                {
                    if (m_GridView.FocusedRowHandle == m_RowsCount - 1)
                    {
                        if (IdentifiersReadOnly)
                            e.Cancel = true;
                        else
                            e.Cancel = false;
                    }
                }
            }

        }
        /// <summary>
        /// OnFormatGrid
        /// @brief 格式化Grid
        /// @remark 需要继承的在这里添加格式化的代码
        /// </summary>
        protected virtual void OnFormatGrid()
        {
            m_GridView.BeginDataUpdate();
            try
            {
                // Every column is reset to the manager's default width on each call. Subclasses
                // that override this and want custom widths must set them after calling this
                // method.
                int nDefaultColumnWidth = m_GridOpManager.DefaultColumnWidth;
                //按默认列宽设置默认列
                for (int i = 0; i < m_GridView.Columns.Count; i++)
                    m_GridView.Columns[i].Width = nDefaultColumnWidth;
                OnSetColumnsHAlignment();
            }
            catch (Exception e)
            {
                // Rethrowing this way resets the stack trace to this method.
                throw e;
            }
            finally
            {
                m_GridView.EndDataUpdate();
            }
        }

        public void FormatGrid()
        {
            OnFormatGrid();
        }
        protected virtual void OnSetColumnsHAlignment()
        {
            GridFormat.SetColumnsHAlignment(DevExpress.Utils.HorzAlignment.Center);
        }
        /// <summary>
        /// OnBeginInit
        /// @brief 与OnEndInit配对使用，初始化Grid的时候使用
        /// 
        /// </summary>
        protected void OnBeginInit()
        {
            if ((m_Grid != null) && (m_GridView != null))
            {
                (m_Grid as System.ComponentModel.ISupportInitialize).BeginInit();
                (m_GridView as System.ComponentModel.ISupportInitialize).BeginInit();
                m_GridView.BeginDataUpdate();
            }
        }
        /// <summary>
        /// OnEndInit
        /// @brief 与OnBeginInit配对使用，初始化Grid的时候使用
        /// </summary>
        protected void OnEndInit()
        {
            if ((m_Grid != null) && (m_GridView != null))
            {
                (m_Grid as System.ComponentModel.ISupportInitialize).EndInit();
                (m_GridView as System.ComponentModel.ISupportInitialize).EndInit();
                m_GridView.EndDataUpdate();
            }
        }
        private void m_Grid_Resize(object sender, EventArgs e)
        {
            // Only grids that share the vertical or horizontal scroll axis recalculate the shared
            // scrollbar maximum.
            if (IsMainGrid || IsLeftRightGrid)
            {
                m_GridOpManager.RefreshScrollBarsMaximum();
            }
        }
        private void m_GridView_TopRowChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) return;

            // The manager syncs the other grids, and the scrollbar value is set without raising
            // its event so the scroll does not feed back into this grid.
            m_GridOpManager.OnGridView_TopRowChanged(this, sender, e);
            m_GridOpManager.SetVScrollBarValueNoFireEvent(m_GridView.TopRowIndex);
        }

        /// <summary>
        /// 获取GridView视图信息
        /// </summary>
        public GridViewInfo GridViewInfo
        {
            get
            {
                return m_GridView.GetViewInfo() as GridViewInfo;
            }
        }

        private void m_GridView_LeftCoordChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) return;
            m_GridOpManager.OnGridView_LeftCoordChanged(this, sender, e);
            m_GridOpManager.SetHScrollBarValueNoFireEvent(m_GridView.LeftCoord);
        }

        /// <summary>
        /// RowsCount
        /// @brief 该Grid当前的行数
        /// </summary>
        public int RowsCount
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_RowsCount; }
        }
        /// <summary>
        /// ColumnsCount
        /// @brief 该Grid当前的列数
        /// </summary>
        public int ColumnsCount
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_ColumnsCount; }
        }
        /// <summary>
        /// 行、列单元格变更方法
        /// </summary>
        protected void m_GridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            int nFocusRowIndex = m_GridOpManager.FocusRowIndex;
            int nFocusColumnIndex = m_GridOpManager.FocusColumnIndex;

            // The Top grid always highlights its last row, in the column the manager has focused,
            // so only the column follows the shared focus.
            if (m_GridPosition == DevGridPosition.Top)
            {
                nFocusRowIndex = m_RowsCount - 1;
                if ((e.RowHandle == nFocusRowIndex) && (e.Column.VisibleIndex == nFocusColumnIndex))
                {
                    // The first highlight records the skin's own back color, and every other cell
                    // is painted with it afterwards. If no cell has been highlighted yet, this
                    // stays Color.Empty and that is what gets assigned.
                    if (m_SkinBackColor == Color.Empty)
                        m_SkinBackColor = e.Appearance.BackColor;
                    e.Appearance.BackColor = C_FocusBackColor;
                    e.Appearance.ForeColor = System.Drawing.Color.White;
                }
                else
                    e.Appearance.BackColor = m_SkinBackColor;
            }
            else if ((GridPosition == DevGridPosition.Main) || (GridPosition == DevGridPosition.LeftTwoColumns))
            {
                // Main and LeftTwoColumns highlight only their last column, in the manager's
                // focused row.
                nFocusColumnIndex = m_ColumnsCount - 1;
                if ((e.RowHandle == nFocusRowIndex) && (e.Column.VisibleIndex == nFocusColumnIndex))
                {
                    if (m_SkinBackColor == Color.Empty)
                        m_SkinBackColor = e.Appearance.BackColor;
                    e.Appearance.BackColor = C_FocusBackColor;
                    e.Appearance.ForeColor = System.Drawing.Color.White;
                }
                else
                    e.Appearance.BackColor = m_SkinBackColor;
            }

        }
        /// <summary>
        /// 已获取焦点时的做法（非MainGrid）
        /// </summary>
        private void m_GridView_GotFocus(object sender, EventArgs e)
        {
            // Tells the manager that focus moved to a side grid. The handler is only attached to
            // grids that are not the main grid.
            if (!IsMainGrid)
            {
                m_GridOpManager.ResetMainFocusChanged(sender);
            }
        }
        private void m_GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        private void m_GridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
        }
        private void m_GridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsMainGrid)
                return;

            GridHitInfo oHitInfo = m_GridView.CalcHitInfo(e.Location);
            if (oHitInfo != null)
            {
                // 光标点在Cell上时，触发
                if (oHitInfo.InRowCell)
                {
                    // 改变了行或列触发
                    if (m_OldMouseHitRowIndex != oHitInfo.RowHandle
                        || m_OldMouseHitColumnIndex != oHitInfo.Column.AbsoluteIndex)
                    {
                        m_OldMouseHitRowIndex = oHitInfo.RowHandle;
                        m_OldMouseHitColumnIndex = oHitInfo.Column.AbsoluteIndex;
                        m_GridOpManager.SetMainGridFocusCell(m_OldMouseHitRowIndex, m_OldMouseHitColumnIndex);
                    }
                }
            }
        }
        private void m_GridView_MouseLeave(object sender, EventArgs e)
        {
            if (!IsMainGrid)
                return;

            // Leaving right after a press, such as a drag or a popup, consumes the flag once and
            // keeps the hover cell. Otherwise the hover position resets to -1/-1 and the manager
            // is told.
            if (m_MainGridMouseDown)
            {
                m_MainGridMouseDown = false;
            }
            else
            {
                m_OldMouseHitRowIndex = -1;
                m_OldMouseHitColumnIndex = -1;
                m_GridOpManager.SetMainGridFocusCell(m_OldMouseHitRowIndex, m_OldMouseHitColumnIndex);
            }
        }
        /// <summary>
        /// GridOpManager
        /// @brief 返回管理该Grid的GridOpManager
        /// </summary>
        public CDevGridOpManager GridOpManager
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_GridOpManager; }
        }
        /// <summary>
        /// GridPosition
        /// @brief 返回该Grid在Manager里的位置
        /// </summary>
        public DevGridPosition GridPosition
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_GridPosition; }
        }
        /// <summary>
        /// IsMainGrid
        /// @brief 该Grid在Manager里的位置是否是中间
        /// </summary>
        public bool IsMainGrid
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return (m_GridPosition == DevGridPosition.Main); }
        }
        /// <summary>
        /// IsLeftRightGrid
        /// @brief 该Grid在Manager里的位置是否是两旁
        /// </summary>
        public bool IsLeftRightGrid
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return (m_GridPosition == DevGridPosition.Main) ||
                    (m_GridPosition == DevGridPosition.LeftTwoColumns) ||
                    (m_GridPosition == DevGridPosition.Right);
            }
        }
        /// <summary>
        /// IsTopBottomGrid
        /// @brief 该Grid在Manager里的位置是否是两头
        /// </summary>
        public bool IsTopBottomGrid
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return (m_GridPosition == DevGridPosition.Top || m_GridPosition == DevGridPosition.TopAbove); }
        }
        /// <summary>
        /// Grid
        /// @brief 返回该Grid对应的DevExpress.XtraGrid.GridControl
        /// </summary>
        public DevExpress.XtraGrid.GridControl Grid
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_Grid; }
        }
        /// <summary>
        /// GridView
        /// @brief 返回该Grid对应的DevExpress.XtraGrid.Views.Grid.GridView
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_GridView; }
        }
        /// <summary>
        /// 刷新Grid的数据
        /// @brief 这个方法是刷新本身数据，如果刷新了外部Datasource数据源，需要刷新Grid时需采用RefreshDataSource
        /// </summary>
        public void RefreshData()
        {
            if (m_GridView != null)
                m_GridView.RefreshData();
        }
        /// <summary>
        /// 刷新Grid的行
        /// @brief 依据行号刷新行，一般用在参照行的时候
        /// </summary>
        public void RefreshRow(int nRowIndex)
        {
            if (m_GridView != null)
                m_GridView.RefreshRow(nRowIndex);
        }
        /// <summary>
        /// 获取Grid中的单元格的Rectangle
        /// @brief 获取单元格在控件上的位置，得到的Rectangle区域为在控件中的情况
        /// </summary>
        public System.Drawing.Rectangle GetCellRectangle()
        {
            GridViewInfo oViewInfo = GridViewInfo;
            GridCellInfo oGridCellInfo = oViewInfo.GetGridCellInfo(m_GridView.FocusedRowHandle, m_GridView.FocusedColumn);
            return oGridCellInfo.CellValueRect;
        }
        /// <summary>
        /// 获取Grid中的单元格的Rectangle
        /// @brief 获取单元格在控件上的位置，得到的Rectangle区域为在控件中的情况
        /// </summary>
        public System.Drawing.Rectangle GetCellRectangle(int nRowIndex, int nColumnIndex)
        {
            GridViewInfo oViewInfo = GridViewInfo;
            GridCellInfo oGridCellInfo = oViewInfo.GetGridCellInfo(nRowIndex, m_GridView.Columns[nColumnIndex]);
            return oGridCellInfo.CellValueRect;
        }
        /// <summary>
        /// 获取单元格在窗口上的位置
        /// @brief rect的范围相对于Form的ClientBound
        /// </summary>
        public System.Drawing.Rectangle GetCellBoundsOnForm(int nRowIndex, int nColumnIndex)
        {
            Rectangle oRect = GetCellRectangle(nRowIndex, nColumnIndex);
            Rectangle oFormRect = new Rectangle();
            // The control's screen origin is converted into form client coordinates, then the
            // cell's offset inside the control is added. With no form, the origin stays at 0,0 and
            // only the control-relative rectangle is returned.
            oFormRect.Location = m_GridView.GridControl.PointToScreen(new Point(0, 0));

            Point oPoint = Point.Empty;
            Form oForm = m_GridView.GridControl.FindForm();
            if (oForm != null)
            {
                oPoint = oForm.PointToClient(oFormRect.Location);
            }

            return new Rectangle(oPoint.X + oRect.Left, oPoint.Y + oRect.Top,
                oRect.Width, oRect.Height);
        }
        /// <summary>
        /// 获取FocusCell在Form上相对于ClientForm的Bound
        /// </summary>
        public Rectangle GetFocusCellBoundsOnForm()
        {
            return GetCellBoundsOnForm(m_GridView.FocusedRowHandle, m_GridView.FocusedColumn.AbsoluteIndex);
        }
        /// <summary>
        /// 获取某行某列的值
        /// </summary>
        public object GetRowCellValue(int nRowIndex, int nColumnIndex)
        {
            // When the view has no columns yet, the underlying DataTable is read or written
            // directly by index. With columns, the view handles it by column position.
            if (HasColumns)
            {
                return m_GridView.GetRowCellValue(nRowIndex, m_GridView.Columns[nColumnIndex]);
            }
            else
            {
                return m_Datasource.Rows[nRowIndex][nColumnIndex];
            }
        }
        /// <summary>
        /// 设置某行某列的值
        /// </summary>
        public void SetRowCellValue(int nRowIndex, int nColumnIndex, object vValue)
        {
            if (HasColumns)
            {
                m_GridView.SetRowCellValue(nRowIndex, m_GridView.Columns[nColumnIndex], vValue);
            }
            else
            {
                m_Datasource.Rows[nRowIndex][nColumnIndex] = vValue;
            }
        }
        /// <summary>
        /// 是否拥有列
        /// </summary>
        public bool HasColumns
        {
            get { return (m_GridView.Columns.Count > 0); }
        }
        public object GetFocusedValue()
        {
            return m_GridView.GetFocusedValue();
        }
        public void SetFocusedValue(object vValue)
        {
            m_GridView.SetFocusedValue(vValue);
        }
        public void BeginDataUpdate()
        {
            m_BeginDataUpdate = true;
            m_GridView.BeginDataUpdate();
        }
        /// <summary>
        /// Ending the data update also refreshes the view so changes made while updates were
        /// suspended become visible.
        /// </summary>
        public void EndDataUpdate()
        {
            m_BeginDataUpdate = false;
            m_GridView.EndDataUpdate();
            m_GridView.RefreshData();
        }
        public bool IsBeginDataUpdate
        {
            get { return m_BeginDataUpdate; }
        }

        /// <summary>
        /// 显示PopSpinTrack控件
        /// </summary>
        public virtual void ShowPopSpinTrackForm()
        {

        }
        /// <summary>
        /// 关闭PopSpinTrack控件
        /// </summary>
        public virtual void ClosePopSpinTrackForm()
        {

        }

        public void SetColumnVisible(int nColumnIndex,bool bVisible)
        {
            m_GridView.Columns[nColumnIndex].Visible = bVisible;
        }
        #endregion
    }
}

/// @}
