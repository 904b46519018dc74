using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using System.Data;


#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    namespace DevGridOp
    {
        /// <summary>
        /// 将量化文件中的Boolss正确的转换成c#中类型bool的二维数组，以提高UI程序的存取效率
        /// 1.为什么要在UI程序中维护一份BOOL数组的拷贝呢：因BOOL数组中某行或某列在获取时性能较差，因为它需要上下限检查、及后台的锁操作等
        ///   所以将其转换一下，让bool数组在内存中为二维数组，这样在线性存储，方便访问，即提高了性能
        /// 2.关于量化中，发送指令时机
        /// 1).在量化中因为屏蔽了后台FIRE，所以需要在控件编辑OK时逐个写入到BOOL数组中
        /// 2).在点击发送按钮时，需要调用本类的CopyTo方法写入到量化系统的BOOL数组中，这样才能真正写入寄存器中
        /// </summary>
        public class CBoolssCache
        {
            /// <summary>
            /// Keeps a bool[,] copy of a Boolss for fast cell reads and writes. Edits stay in the
            /// copy until CopyTo pushes them into the Boolss.
            /// </summary>
            private Boolss m_SourBoolss = null;
            private bool[,] V = null;//将BOOL数组转换成二维数组
            private bool m_IsValid = false;

            public CBoolssCache(Boolss oBoolss)
            {
                m_SourBoolss = oBoolss;
                // A null source leaves V null and IsValid false. Every other member checks IsValid
                // first, so they return 0, false or do nothing.
                m_IsValid = oBoolss != null;
                if (oBoolss != null)
                {
                    // The matrix is sized once from the source, and CopyFrom and CopyTo use those
                    // dimensions. A Boolss with a different size must be at least as large, or its
                    // indexer is reached out of range.
                    V = new bool[oBoolss.GetRowsCount(), oBoolss.GetColumnsCount()];
                    CopyFrom(m_SourBoolss);
                }
            }

            public bool IsValid
            {
                get { return m_IsValid; }
            }

            public bool this[int i, int j]
            {
                // The indexer has no IsValid check, so on an invalid cache V is null and any
                // access throws.
                get { return V[i, j]; }
                set
                {
                    //只当值发生变化时才赋值，提高性能，若值没有发生变化则操作寄存器没有任何意义
                    if (V[i, j] != value) { V[i, j] = value; }
                }
            }

            public Boolss SourBoolss
            {
                get { return m_SourBoolss; }
            }

            /// <summary>
            /// 拷贝
            /// </summary>
            /// <param name="oBoolss"></param>
            public void CopyFrom(Boolss oBoolss)
            {
                if (!IsValid) return;

                int i, j;
                int nColumnsCount = GetColumnsCount();
                int nRowsCount = GetRowsCount();
                for (i = 0; i < nRowsCount; i++)
                {
                    for (j = 0; j < nColumnsCount; j++)
                    {
                        V[i, j] = oBoolss[i, j];
                    }
                }
            }

            /// <summary>
            /// 把BOOL拷贝到Boolss中，这样才能把局部BOOL转换好的布尔数组拷贝到总的BOOLss数组中
            /// </summary>
            /// <param name="oBoolss"></param>
            public void CopyTo(Boolss oBoolss, bool bNoFireCmd = false)
            {
                if (!IsValid) return;

                int i, j;
                int nColumnsCount = GetColumnsCount();
                int nRowsCount = GetRowsCount();
                // The DataBase's current __NoFire flag is saved and replaced while the cells are
                // written, then restored. Pass true to write without sending commands.
                bool bSaveFire = oBoolss.DataBase.__NoFire;
                oBoolss.DataBase.__NoFire = bNoFireCmd;//指定是否用发送行改变指令 等
                try
                {
                    for (i = 0; i < nRowsCount; i++)
                    {
                        for (j = 0; j < nColumnsCount; j++)
                        {
                            oBoolss[i, j] = V[i, j];
                        }
                    }
                }
                catch (Exception oEx)
                {
                    // Rethrowing with throw oEx resets the stack trace. Because the restore is not
                    // in a finally block, the __NoFire flag stays at bNoFireCmd after a failure.
                    throw oEx;
                }

                oBoolss.DataBase.__NoFire = bSaveFire;
            }

            /// <summary>
            /// 检查行是否改变：分GRID行的改变与底层BOOLss行的改变，技术上可以调用不同方法
            /// 此方法为检查GRID某行是否发生了改变，而DataRowChanged为检查BOOLss行是否发生了改变
            /// </summary>
            /// <returns></returns>
            public bool DataRowIsChanged(int nRowIndex)
            {
                return DataRowIsChanged(m_SourBoolss, nRowIndex);
            }
            /// <summary>
            /// 检查底层BOOLss是否发生了改变：即与BOOL矩阵比较
            /// </summary>
            /// <param name="oBoolss"></param>
            /// <param name="nRowIndex"></param>
            /// <returns></returns>
            public bool DataRowIsChanged(Boolss oBoolss, int nRowIndex)
            {
                if (IsValid)
                {
                    int nColumnsCount = GetColumnsCount();
                    for (int j = 0; j < nColumnsCount; j++)
                    {
                        if (V[nRowIndex, j] != oBoolss[nRowIndex, j]) return true;
                    }
                }
                return false;
            }

            public int GetRowsCount()
            {
                if (IsValid)
                    return V.GetLength(0);//包括行列的取法
                else
                    return 0;
            }

            public int GetColumnsCount()
            {
                if (IsValid)
                    return V.GetLength(1);//包括行列的取法
                else
                    return 0;
            }

            public void SendRowChangedCmdToDevice(int nRowIndex)
            {
                this.SendRowChangedCmdToDevice(nRowIndex, false);
            }

            /// <summary>
            /// 对BOOLss某行发送指令的封装
            /// </summary>
            /// <param name="nRowIndex"></param>
            /// <param name="bNoFire">true</param>
            public void SendRowChangedCmdToDevice(int nRowIndex, bool bNoFire)
            {
                if (IsValid)
                {
                    // This sets the shared __NoFire flag and does not restore it. After a call
                    // with true, later writes to the Boolss stay muted until ResumeSendCmdToDevice
                    // runs or another call resets the flag.
                    m_SourBoolss.DataBase.__NoFire = bNoFire;
                    m_SourBoolss.SendRowChangedCmd(nRowIndex);
                }
            }

            /// <summary>
            /// Suspend and Resume are not counted. A single Resume clears the flag however many
            /// Suspend calls came before it.
            /// </summary>
            public void SuspendSendCmdToDevice()
            {
                if (IsValid)
                    m_SourBoolss.DataBase.__NoFire = true;
            }

            public void ResumeSendCmdToDevice()
            {
                if (IsValid)
                    m_SourBoolss.DataBase.__NoFire = false;
            }
        }

        /// <summary>
        /// Grid的数据源就是一个DataTable
        /// 本类这样封装是为了提供系统的统一性：
        /// 1.为了初始创建一个包含行列的表格，而这样的表格不会实现直接在设计器直接画出来
        /// 所以要用程序的方法来生成这些行数据
        /// 2.当Datasouce中列中的编辑器确定后，其中列的类型不能变化，因而初始化之后应该禁止增加行列
        /// </summary>
        public class CDevGridDatasource
        {
            /// <summary>
            /// Wraps the DataTable used as a grid's data source. The column types are fixed when
            /// the columns are added, to match each column's editor.
            /// </summary>
            private DataTable m_Table = null;

            /// <summary>
            /// 临时变量，用于不同的编辑器控件参数传递
            /// </summary>
            public object Tag = null;

            public CDevGridDatasource()
            {
                m_Table = new DataTable();
            }

            public DataTable Datasource
            {
                get { return m_Table; }
            }

            /// <summary>
            /// 要有另一个参数，来标识列的编辑器属性
            /// </summary>
            /// <param name="sColumnName"></param>
            /// <param name="eColumnEditor"></param>
            public void AddColumn(string sColumnName, DevGridColumnEditor eColumnEditor)
            {
                // The editor kind sets the column type: text is String, numeric is Single and
                // RadioButton is Boolean. Any other editor falls back to String.
                switch (eColumnEditor)
                {
                    case DevGridColumnEditor.TextEditor:
                        m_Table.Columns.Add(new DataColumn(sColumnName, Type.GetType("System.String")));
                        break;
                    case DevGridColumnEditor.NumericEditor:
                        m_Table.Columns.Add(new DataColumn(sColumnName, Type.GetType("System.Single")));
                        break;
                    case DevGridColumnEditor.RadioButton:
                        m_Table.Columns.Add(new DataColumn(sColumnName, Type.GetType("System.Boolean")));
                        break;
                    default:
                        m_Table.Columns.Add(new DataColumn(sColumnName, Type.GetType("System.String")));
                        break;
                }
            }

            /// <summary>
            /// 静态方法，创建Grid数据源
            /// </summary>
            /// <param name="nColumnsCount">列数</param>
            /// <param name="nRowsCount">行数</param>
            /// <returns></returns>
            public static CDevGridDatasource CreateDatasource(DevGridPosition eGridPosition, int nColumnsCount, int nRowsCount, int nCreateOption = 0)
            {
                CDevGridDatasource aDataSource = new CDevGridDatasource();
                DataRow oRow;
                DataTable oTable = aDataSource.Datasource;

                switch (eGridPosition)
                {
                    case DevGridPosition.Left:
                        if (nCreateOption == 0)
                        {
                            aDataSource.AddColumn("RadioButtonColumn", DevGridColumnEditor.RadioButton);
                            aDataSource.AddColumn("NumericSpinEditColumn", DevGridColumnEditor.NumericEditor);
                            aDataSource.AddColumn("RowIDColumn", DevGridColumnEditor.TextEditor);

                            for (int i = 0; i < nRowsCount; i++)
                            {
                                oRow = oTable.NewRow();
                                oRow[0] = false;
                                oRow[1] = 0.0f;
                                // The row numbers start at 1 and are converted on assignment to
                                // the String column type.
                                oRow[2] = i + 1;
                                oTable.Rows.Add(oRow);
                            }
                        }
#if JALLAZO
                        else if (nCreateOption == 2)
                        {
                            // The JALLAZO stereo matrix inputs: mute, level, pan, number.
                            aDataSource.AddColumn("RadioButtonColumn", DevGridColumnEditor.RadioButton);
                            aDataSource.AddColumn("NumericSpinEditColumn", DevGridColumnEditor.NumericEditor);
                            aDataSource.AddColumn("PanNumericSpinEditColumn", DevGridColumnEditor.NumericEditor);
                            aDataSource.AddColumn("RowIDColumn", DevGridColumnEditor.TextEditor);
                            for (int i = 0; i < nRowsCount; i++)
                            {
                                oRow = oTable.NewRow();
                                oRow[0] = false;
                                oRow[1] = 0.0f;
                                oRow[2] = 0.0f;
                                oRow[3] = i + 1;
                                oTable.Rows.Add(oRow);
                            }
                        }
#endif
                        else
                        {
                            aDataSource.AddColumn("RadioButtonColumn", DevGridColumnEditor.RadioButton);
                            aDataSource.AddColumn("RowIDColumn", DevGridColumnEditor.TextEditor);
                            aDataSource.AddColumn("NumericSpinEditColumn", DevGridColumnEditor.NumericEditor);

                            for (int i = 0; i < nRowsCount; i++)
                            {
                                oRow = oTable.NewRow();
                                oRow[0] = false;
                                oRow[1] = i + 1;
                                oRow[2] = 0.0f;
                                oTable.Rows.Add(oRow);
                            }
                        }


                        break;
                    case DevGridPosition.LeftTwoColumns:
                        aDataSource.AddColumn("RadioButtonColumn", DevGridColumnEditor.RadioButton);
                        aDataSource.AddColumn("RowIDColumn", DevGridColumnEditor.TextEditor);

                        for (int i = 0; i < nRowsCount; i++)
                        {
                            oRow = oTable.NewRow();
                            oRow[0] = false;
                            oRow[1] = i + 1;
                            oTable.Rows.Add(oRow);
                        }
                        break;

                    case DevGridPosition.TopAbove:
                        for (int j = 0; j < nColumnsCount; j++)
                        {
                            aDataSource.AddColumn("RadioButtonColumn" + j.ToString(), DevGridColumnEditor.RadioButton);
                        }
                        for (int i = 0; i < nRowsCount; i++)
                        {
                            oRow = oTable.NewRow();
                            for (int j = 0; j < nColumnsCount; j++)
                            {
                                oRow[j] = false;
                            }
                            oTable.Rows.Add(oRow);
                        }
                        break;

                    case DevGridPosition.Top:
                        for (int j = 0; j < nColumnsCount; j++)
                        {
                            // The Top columns use TextEditor, so they are String columns. Row 0
                            // holds "0" and every later row holds its 1-based column number, so 3
                            // columns give "1","2","3".
                            aDataSource.AddColumn("NumericSpinEditColumn" + j.ToString(), DevGridColumnEditor.TextEditor);
                        }
                        for (int i = 0; i < nRowsCount; i++)
                        {
                            oRow = oTable.NewRow();

                            for (int j = 0; j < nColumnsCount; j++)
                            {
                                if (i == 0)
                                    oRow[j] = 0.0f;
                                else
                                    oRow[j] = j + 1;
                            }
                            oTable.Rows.Add(oRow);
                        }
                        break;
                    case DevGridPosition.Right:
                        aDataSource.AddColumn("NumericSpinEditColumn", DevGridColumnEditor.NumericEditor);
                        aDataSource.AddColumn("RadioButtonColumn", DevGridColumnEditor.RadioButton);

                        for (int i = 0; i < nRowsCount; i++)
                        {
                            oRow = oTable.NewRow();
                            oRow[0] = 0.0f;
                            oRow[1] = false;
                            oTable.Rows.Add(oRow);
                        }
                        break;
                    case DevGridPosition.Main:
                        for (int j = 0; j < nColumnsCount; j++)
                        {
                            aDataSource.AddColumn("RadioButtonColumn" + j.ToString(), DevGridColumnEditor.RadioButton);
                        }
                        for (int i = 0; i < nRowsCount; i++)
                        {
                            oRow = oTable.NewRow();
                            for (int j = 0; j < nColumnsCount; j++)
                            {
                                // The 0.0f is assigned to Boolean columns, and ADO.NET converts
                                // it, which gives false.
                                oRow[j] = 0.0f;
                            }
                            oTable.Rows.Add(oRow);
                        }
                        break;
                }

                return aDataSource;
            }

            public static CDevGridDatasource CreateGridLabelDatasource(DevGridPosition eGridPosition, int nColumnsCount, int nRowsCount)
            {
                CDevGridDatasource aDataSource = new CDevGridDatasource();
                DataRow oRow;
                DataTable oTable = aDataSource.Datasource;

                for (int j = 0; j < nColumnsCount; j++)
                {
                    aDataSource.AddColumn("LabelColumn" + j.ToString(), DevGridColumnEditor.TextEditor);
                }

                for (int i = 0; i < nRowsCount; i++)
                {
                    oRow = oTable.NewRow();
                    for (int j = 0; j < nColumnsCount; j++)
                    {
                        // Every label cell starts as the text "0". eGridPosition is not used here.
                        oRow[j] = "0";
                    }
                    oTable.Rows.Add(oRow);
                }

                return aDataSource;
            }

            public static Object CreateTestDataSource()
            {
                System.ComponentModel.BindingList<CRecord> tempRecords = new System.ComponentModel.BindingList<CRecord>();

                //Create records
                for (int i = 0; i < 10; i++)
                    tempRecords.Add(new CRecord() { ID = i, Name = string.Format("Name {0}", i), State = (i % 2 == 0) });

                return tempRecords;
            }

            public static CDevGridDatasource CreateRoomGridDataSource(RoomGridViewType eRoomGridViewType, int nColumnsCount, int nRowsCount)
            {
                CDevGridDatasource aDataSource = new CDevGridDatasource();
                DataRow oRow;
                DataTable oTable = aDataSource.Datasource;

                for (int j = 0; j < nColumnsCount; j++)
                {
                    // The cells are numbered row by row starting at 1, so with 3 columns row 1
                    // holds 4, 5 and 6. The string is converted to Single on assignment.
                    aDataSource.AddColumn("RoomColumn" + j.ToString(), DevGridColumnEditor.NumericEditor);
                }

                int nCellNo = 1;
                for (int i = 0; i < nRowsCount; i++)
                {
                    oRow = oTable.NewRow();
                    for (int j = 0; j < nColumnsCount; j++)
                    {
                        oRow[j] = nCellNo.ToString(); //字符串格式的数字更方便后续操作！
                        nCellNo++;
                    }
                    oTable.Rows.Add(oRow);
                }

                return aDataSource;
            }
        };

        /// <summary>
        /// 对DevExpress.XtraGrid.GridControl的属性进行配置的类
        /// (本类和组件设计器中的GridControl的默认属性配置的内容比较接近，只是不可能构成一致，因为有些设置就需要灵活指定)
        /// 将GridView的属性归到本类处理，这样所有表格的属性可得到统一。
        /// </summary>
        public class CDevGridFormat
        {
            private DevExpress.XtraGrid.GridControl m_Grid;
            private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;
            private CDevGridOpBase m_GridOp = null;
            private Dictionary<int, bool> m_ColsReadOnlyDict = new Dictionary<int, bool>();
            private bool m_bCustomDrawRowIndicator = false;
            private bool m_bCustomDrawColumnHeader = false;

            public CDevGridFormat(CDevGridOpBase oGridOp, DevExpress.XtraGrid.GridControl oGrid, DevExpress.XtraGrid.Views.Grid.GridView oGridView)
            {
                m_GridOp = oGridOp;
                m_Grid = oGrid;
                m_GridView = oGridView;
                Init();
            }

            void m_GridView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
            {
                if (e.Column == null) return;

                Rectangle RowRect = e.Bounds;
                Brush backBrush;

                // The header under the mouse, as tracked by m_GridOp, is filled with the focus
                // color, and the rest use their normal back color.
                if (e.Column.AbsoluteIndex == m_GridOp.MouseHitColumnIndex)
                    backBrush = e.Cache.GetSolidBrush(CDevGridOpBase.C_FocusBackColor);
                else
                    backBrush = e.Cache.GetSolidBrush(e.Appearance.BackColor);

                RowRect.Inflate(-1, -1);
                e.Graphics.FillRectangle(backBrush, RowRect);

                // The caption is replaced with the 1-based column index, so the column names never
                // appear.
                e.Info.Caption = (e.Column.AbsoluteIndex + 1).ToString();
                e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
                e.Handled = true;
            }

            void m_GridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
            {
                if (e.Info.IsRowIndicator)
                {
                    // Negative handles stand for special rows such as the new-item or group rows.
                    // They are left to the default painting.
                    if (e.RowHandle >= 0)
                    {
                        Rectangle RowRect = e.Bounds;
                        Brush backBrush;

                        if (e.RowHandle == m_GridOp.MouseHitRowIndex)
                            backBrush = e.Cache.GetSolidBrush(CDevGridOpBase.C_FocusBackColor);
                        else
                            backBrush = e.Cache.GetSolidBrush(e.Appearance.BackColor);

                        RowRect.Inflate(-1, -1);
                        e.Graphics.FillRectangle(backBrush, RowRect);

                        int number = e.RowHandle + 1;
                        e.Info.DisplayText = number.ToString();
                        e.Info.ImageIndex = -1;
                        e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        e.Appearance.DrawString(e.Cache, e.Info.DisplayText, e.Info.Bounds);
                        e.Handled = true;
                    }
                }
            }

            /// <summary>
            /// 要求用此构造函数创建的表格是禁止表格自动创建的，即禁止设计生成的
            /// 这样可保证这样创建时，其它无关联的表格能用此类创建时的默认设置
            /// </summary>
            /// <param name="oGridOp"></param>
            /// <param name="oGrid"></param>
            public CDevGridFormat(CDevGridOpBase oGridOp, DevExpress.XtraGrid.GridControl oGrid)
            {
                m_GridOp = oGridOp;
                m_Grid = oGrid;
                // MainView must be a GridView. If it is not, m_GridView is null and Init throws.
                m_GridView = (oGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView);
                Init();
            }

            public void SetReadOnly(bool bReadOnly)
            {
                if (bReadOnly)
                {
                    m_GridView.OptionsBehavior.Editable = false;
                    m_GridView.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    m_GridView.OptionsBehavior.Editable = true;
                    m_GridView.OptionsBehavior.ReadOnly = false;
                }
            }

            private void Init()
            {
                // Some options are assigned twice in this method. The later assignment of the same
                // value leaves the result unchanged.
                m_GridView.OptionsView.ShowColumnHeaders = false;
                m_GridView.OptionsView.ShowGroupPanel = false;
                m_GridView.ActiveFilterEnabled = false;
                m_GridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
                m_GridView.GridControl = m_Grid;

                // Grid表格中的Editable属性
                m_GridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
                m_GridView.OptionsBehavior.Editable = true;
                m_GridView.OptionsBehavior.ReadOnly = false;
                m_GridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
                m_GridView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
                m_GridView.OptionsCustomization.AllowColumnMoving = false;
                m_GridView.OptionsCustomization.AllowFilter = false;
                m_GridView.OptionsCustomization.AllowGroup = false;
                m_GridView.OptionsCustomization.AllowQuickHideColumns = false;
                m_GridView.OptionsMenu.EnableFooterMenu = false;
                m_GridView.OptionsMenu.EnableGroupPanelMenu = false;
                m_GridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
                m_GridView.OptionsMenu.ShowAutoFilterRowItem = false;
                m_GridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
                m_GridView.OptionsMenu.ShowGroupSortSummaryItems = false;
                m_GridView.OptionsMenu.ShowSplitItem = false;
                m_GridView.OptionsNavigation.AutoMoveRowFocus = false;
                m_GridView.OptionsNavigation.UseOfficePageNavigation = false;
                m_GridView.OptionsNavigation.UseTabKey = false;
                m_GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
                m_GridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                m_GridView.OptionsSelection.EnableAppearanceHideSelection = false;
                m_GridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
                m_GridView.OptionsView.ShowColumnHeaders = false;
                m_GridView.OptionsView.ShowGroupPanel = false;
                m_GridView.OptionsView.ShowIndicator = false;
                m_GridView.OptionsView.ColumnAutoWidth = false;
                // Scrollbars are turned off and row sizing is locked, so the grid's size must fit
                // all of its rows and columns.
                m_GridView.OptionsView.RowAutoHeight = true; //自动行高，好将不规则自定义绘制的图标画出
                m_GridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
                m_GridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
                m_GridView.OptionsCustomization.AllowFilter = false;
                m_GridView.OptionsCustomization.AllowQuickHideColumns = false;
                m_GridView.OptionsCustomization.AllowSort = false;
                m_GridView.OptionsCustomization.AllowRowSizing = false;
                m_GridView.OptionsCustomization.AllowColumnResizing = false;
            }

            public void SetColumnHAlignment(int nColumnIndex, DevExpress.Utils.HorzAlignment eHorzAlignment)
            {
                m_GridView.Columns[nColumnIndex].AppearanceCell.TextOptions.HAlignment = eHorzAlignment;
                m_GridView.Columns[nColumnIndex].AppearanceHeader.TextOptions.HAlignment = eHorzAlignment;
            }

            public void SetColumnsHAlignment(DevExpress.Utils.HorzAlignment eHorzAlignment)
            {
                for (int i = 0; i < m_GridView.Columns.Count; i++)
                {
                    m_GridView.Columns[i].AppearanceCell.TextOptions.HAlignment = eHorzAlignment;
                    m_GridView.Columns[i].AppearanceHeader.TextOptions.HAlignment = eHorzAlignment;
                }
            }

            public void SetColumnVisible(int nColumnIndex, bool bVisible)
            {
                m_GridView.Columns[nColumnIndex].Visible = bVisible;
            }

            /// <summary>
            /// Stores the flag only. The view is not changed here, and GetColumnReadOnly returns
            /// false for any column never set.
            /// </summary>
            public void SetColumnReadOnly(int nColumnIndex, bool bReadOnly)
            {
                if (m_ColsReadOnlyDict.ContainsKey(nColumnIndex)) m_ColsReadOnlyDict[nColumnIndex] = bReadOnly;
                else m_ColsReadOnlyDict.Add(nColumnIndex, bReadOnly);
            }

            public bool GetColumnReadOnly(int nColumnIndex)
            {
                if (m_ColsReadOnlyDict.ContainsKey(nColumnIndex)) return m_ColsReadOnlyDict[nColumnIndex];
                else return false;
            }

            public DevExpress.XtraGrid.GridControl Grid
            {
                get { return m_Grid; }
            }

            public DevExpress.XtraGrid.Views.Grid.GridView GridView
            {
                get { return m_GridView; }
            }

            public int GetGridViewRowsCount()
            {
                return m_GridView.DataRowCount;
            }

            public int GetGridViewColumnsCount()
            {
                return m_GridView.Columns.Count;
            }

            public void DisplayRowColumnHeaders(bool bDisplayRowHeader, bool bDisplayColumnHeader)
            {
                m_GridView.OptionsView.ShowIndicator = bDisplayRowHeader;
                m_GridView.OptionsView.ShowColumnHeaders = bDisplayColumnHeader;
                m_GridView.IndicatorWidth = 30;

                // The flags make sure each draw handler is attached only once. Hiding the headers
                // again leaves the handler attached but not used.
                if (bDisplayRowHeader && !m_bCustomDrawRowIndicator)
                {
                    m_GridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(m_GridView_CustomDrawRowIndicator);
                    m_bCustomDrawRowIndicator = true;
                }

                if (bDisplayColumnHeader && !m_bCustomDrawColumnHeader)
                {
                    m_GridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(m_GridView_CustomDrawColumnHeader);
                    m_bCustomDrawColumnHeader = true;
                }
            }
        }
    }
}
