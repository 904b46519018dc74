using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using DevExpress.Utils;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    public class CPowerUsageOperation
    {
        private DevExpress.XtraGrid.GridControl m_Grid;
        private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;

        //数据源
        private static CDevGridDatasource m_DNS = null;

        public CPowerUsageOperation(DevExpress.XtraGrid.GridControl oGrid)
        {
            m_Grid = oGrid;
            m_GridView = oGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

            m_Grid.Resize += new EventHandler(m_Grid_Resize);

            this.Init();
        }

        void m_Grid_Resize(object sender, EventArgs e)
        {
            // Nothing is laid out until the data source has created its columns. Five is the
            // fewest that columns 0 and 1 plus the width split below need.
            if (m_GridView.Columns.Count < 5)
                return;

            // Column resizing is switched on only for the duration of BestFitColumns and the width
            // changes, then switched off again, so the user cannot drag the columns.
            m_GridView.OptionsCustomization.AllowColumnResizing = true;
            m_Grid.BeginUpdate();
            try
            {
                m_GridView.BestFitColumns();
                // The first two columns keep their best-fit widths, plus 8 px of slack. Another 20
                // px is added when the vertical scroll bar shows, because the horizontal bar is
                // never shown and everything must fit.
                int width1 = m_GridView.Columns[0].Width + m_GridView.Columns[1].Width + 8;
                
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo gridViewInfo = m_GridView.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
                if (gridViewInfo.VScrollBarPresence == DevExpress.XtraGrid.Views.Grid.ViewInfo.ScrollBarPresence.Visible)
                {
                    width1 += 20;
                }

                for (int nCol = 2; nCol < m_GridView.Columns.Count; nCol++)
                {
                    int nViewWidth = m_GridView.ViewRect.Width;
                    // The four value columns share what is left after the first two columns
                    // equally. For example, a 600 px grid with 180 px of fixed width gives each
                    // (600 - 180) / 4 = 105 px. Integer division drops the remainder.
                    m_GridView.Columns[nCol].Width = (m_Grid.Width - width1) / 4;
                }
            }
            catch (System.Exception oex)
            {
            }
            m_Grid.EndUpdate();
            m_GridView.OptionsCustomization.AllowColumnResizing = false;
        }

        public void UpdateCostDetails(List<CCost> listModulesCost)
        {
            try
            {
                m_Grid.BeginUpdate();

                //数据源
                CreateDataSource(ref m_DNS, listModulesCost);
                // When the same table is already bound, only the data is refreshed. The focused
                // row handle is saved first and restored afterwards, because refreshing would
                // otherwise move the focus.
                if (m_Grid.DataSource == m_DNS.Datasource)
                {
                    int nFocusedRowHandle = m_GridView.FocusedRowHandle;
                    m_Grid.RefreshDataSource();
                    m_GridView.FocusedRowHandle = nFocusedRowHandle;
                }
                else
                {
                    m_Grid.DataSource = m_DNS.Datasource;
                    // Column alignment is set only on the first bind. Column 0 keeps the default
                    // alignment, the ID column is centred, and the percentage columns are
                    // right-aligned.
                    for (int nCol = 1; nCol < m_GridView.Columns.Count; nCol++)
                    {
                        if (nCol == 1)
                            this.SetColumnHAlignment(nCol, HorzAlignment.Center);
                        else
                            this.SetColumnHAlignment(nCol, HorzAlignment.Far);
                    }
                }
            }
            catch (System.Exception oex)
            {
                string ssss = oex.Message;
            }
            finally
            {
                m_Grid.EndUpdate();
                m_GridView.OptionsCustomization.AllowColumnResizing = false;
            }
            // Widths are refitted after every update, because new module names can change the
            // best-fit width of the first column.
            this.m_Grid_Resize(this, EventArgs.Empty);
        }

        /// <summary>
        /// The data source is static, so every instance shares one table. The first call builds its
        /// six columns, and later calls only clear the rows. The four costs (MIPS, DM, PM, SDRAM) are summed per column.
        /// </summary>
        public static CDevGridDatasource CreateDataSource(ref CDevGridDatasource oDNS, List<CCost> listModulesCost)
        {
            double[] aTotal = new double[4];
            foreach (CCost oModuleCost in listModulesCost)
            {
                for (int n = 0; n < 4; n++)
                    aTotal[n] += new double[] { oModuleCost.Mips, oModuleCost.DmMemory, oModuleCost.PmMemory, oModuleCost.SDRAM }[n];
            }

            //数据源
            if (oDNS == null)
            {
                oDNS = new CDevGridDatasource();
                oDNS.AddColumn("ModuleName", DevGridColumnEditor.TextEditor);

                oDNS.AddColumn("ID", DevGridColumnEditor.TextEditor);
                oDNS.AddColumn("DSP", DevGridColumnEditor.TextEditor);
                oDNS.AddColumn("RENRITIA Memory", DevGridColumnEditor.TextEditor);
                oDNS.AddColumn("PM Memory", DevGridColumnEditor.TextEditor);
                oDNS.AddColumn("SDRAM Memory", DevGridColumnEditor.TextEditor);
            }
            else
            {
                oDNS.Datasource.Rows.Clear();
            }
            DataTable dt = oDNS.Datasource;

            // The Total row always goes in first, as row 0, with ID 0. Each column holds the sum
            // of that column over all modules. With an empty list it still appears, showing 0.00%.
            CCostDNSItem item = new CCostDNSItem("Total", 0, aTotal[0], aTotal[1], aTotal[2], aTotal[3]);

            DataRow dr = dt.NewRow();
            // Columns are filled by position, so this order has to match the order of the
            // AddColumn calls above.
            dr[0] = item.GetModuleText();
            dr[1] = item.ID;
            dr[2] = item.DSP;
            dr[3] = item.DM_Memory;
            dr[4] = item.PM_Memory;
            dr[5] = item.SDRAM_Memory;
            dt.Rows.Add(dr);
            foreach (CCost oModuleCost in listModulesCost)
            {
                item = new CCostDNSItem(oModuleCost.Module.Node.Text, oModuleCost.Module.ID, oModuleCost.Mips, oModuleCost.DmMemory, oModuleCost.PmMemory, oModuleCost.SDRAM);

                dr = dt.NewRow();
                dr[0] = item.GetModuleText();
                dr[1] = item.ID;
                dr[2] = item.DSP;
                dr[3] = item.DM_Memory;
                dr[4] = item.PM_Memory;
                dr[5] = item.SDRAM_Memory;
                dt.Rows.Add(dr);
            }

            return oDNS;
        }

        public void SetReadOnly()
        {
            m_GridView.OptionsBehavior.Editable = false;
            m_GridView.OptionsBehavior.ReadOnly = true;
        }

        private void Init()
        {
            // The view is set up once as a read-only table, with filtering, sorting, grouping,
            // column moving and most menus turned off.
            m_GridView.ActiveFilterEnabled = false;
            
            m_GridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            m_GridView.GridControl = m_Grid;

            m_GridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            m_GridView.OptionsBehavior.Editable = false;
            m_GridView.OptionsBehavior.ReadOnly = true;
            m_GridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            m_GridView.OptionsBehavior.KeepGroupExpandedOnSorting = false;

            //屏蔽菜单，列移动，分组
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

            //设置表格风格等等
            m_GridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            m_GridView.OptionsView.ShowColumnHeaders = true;

            m_GridView.OptionsView.ShowGroupPanel = false;
            m_GridView.OptionsView.ShowIndicator = false;

            //列头自动宽度，会导致DT数据源丢失
            m_GridView.OptionsView.ColumnAutoWidth = false;
            m_GridView.OptionsView.RowAutoHeight = true;

            // The horizontal scroll bar never shows, so the resize handler has to fit all columns
            // inside the grid width.
            m_GridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            m_GridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;

            m_GridView.OptionsCustomization.AllowFilter = false;
            m_GridView.OptionsCustomization.AllowQuickHideColumns = false;
            m_GridView.OptionsCustomization.AllowSort = false;
            m_GridView.OptionsCustomization.AllowRowSizing = false;
            m_GridView.OptionsCustomization.AllowColumnResizing = true;
        }


        //设置大纲内容水平对齐方式
        public void SetColumnHAlignment(int nColumnIndex, HorzAlignment eHorzAlignment)
        {
            m_GridView.Columns[nColumnIndex].AppearanceCell.TextOptions.HAlignment = eHorzAlignment;
            m_GridView.Columns[nColumnIndex].AppearanceHeader.TextOptions.HAlignment = eHorzAlignment;
        }

        //设置大纲内容水平对齐方式
        public void SetColumnsHAlignment(HorzAlignment eHorzAlignment)
        {
            for (int nIndex = 0; nIndex < m_GridView.Columns.Count; nIndex++)
            {
                m_GridView.Columns[nIndex].AppearanceCell.TextOptions.HAlignment = eHorzAlignment;
                m_GridView.Columns[nIndex].AppearanceHeader.TextOptions.HAlignment = eHorzAlignment;
            }
        }
    }

    /// <summary>
    /// Holds one table row. Each figure is formatted as a percentage with two decimals, so 12.345
    /// becomes "12.35%".
    /// </summary>
    public class CCostDNSItem
    {
        public string ModuleName = "";
        public string ID = "";
        public string GetModuleText()
        {
            // Line breaks in a module name are replaced with spaces, so each name stays on one
            // line in its cell.
            return this.ModuleName.Replace("\r\n", " ");; 
        }
        private double m_DSP;
        private double m_DM_Memory;
        private double m_PM_Memory;
        private double m_SDRAM_Memory;

        public CCostDNSItem(string sModuleName, int nID, double fDSP, double fDM_Memory, double fPM_Memory, double fSDRAM_Memory)
        {
            this.ModuleName = sModuleName;
            this.ID = nID.ToString();
            this.m_DSP = fDSP;
            this.m_DM_Memory = fDM_Memory;
            this.m_PM_Memory = fPM_Memory;
            this.m_SDRAM_Memory = fSDRAM_Memory;
        }
        public string DSP
        {
            get { return this.m_DSP.ToString("0.00") + "%"; }
        }
        public string DM_Memory
        {
            get { return this.m_DM_Memory.ToString("0.00") + "%"; }
        }
        public string PM_Memory
        {
            get { return this.m_PM_Memory.ToString("0.00") + "%"; }
        }
        public string SDRAM_Memory
        {
            get { return this.m_SDRAM_Memory.ToString("0.00") + "%"; }
        }
    }

}
