using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Places controls on a form so each one lines up with a row and column of the given
    /// TableLayoutPanel, measuring columns from its ColumnStyles widths.
    /// </summary>
    public class FormTableLayout
    {
        private TableLayoutPanel m_Tlp = null;
        private int m_FirstRowOffsetY = 35;
        private int m_DefaultRowHeight = 30;
        private int m_DefaultControlHeight = 24;

        public FormTableLayout(TableLayoutPanel oTableLayoutPanel, int nFirstRowOffsetY = -1, int nDefaultRowHeight = 30, int nDefaultControlHeight = 24)
        {
            if (oTableLayoutPanel == null) throw new Exception("oTableLayoutPanel is nothing.");
            m_Tlp = oTableLayoutPanel;

            m_FirstRowOffsetY = nFirstRowOffsetY;
            if (m_FirstRowOffsetY < 0)
            {
                // A negative offset means the first row starts one pixel below the panel's bottom
                // edge.
                m_FirstRowOffsetY = oTableLayoutPanel.Bottom + 1;
            }
            
            m_DefaultRowHeight = nDefaultRowHeight;
            m_DefaultControlHeight = nDefaultControlHeight;
        }

        public int RowHeight
        {
            get { return m_DefaultRowHeight; }
        }

        public int DefaultControlHeight
        {
            get { return m_DefaultControlHeight; }
            set
            {
                // Heights under 24 are raised to 24. The constructor assigns the field directly
                // and skips this floor.
                if (value < 24)
                    value = 24;

                m_DefaultControlHeight = value;
            }
        }

        //表格布局
        public TableLayoutPanel Tlp
        {
            get { return m_Tlp; }
        }

        public int FirstRowOffsetY
        {
            get { return m_FirstRowOffsetY; }
            set { m_FirstRowOffsetY = value; }
        }
       
        /// <summary>
        /// Column widths are summed from the ColumnStyles, with one pixel added per separator line.
        /// For example, widths 50 and 60 give column 2 a left of 1 + 51 + 61 = 113.
        /// </summary>
        public int GetColumnLeft(int nColIndex)
        {
            const int C_SEPARATELINE_PIXEL_COUNT = 1;
            int nLeft = C_SEPARATELINE_PIXEL_COUNT;
            float fLeft = nLeft;

            for (int i = 0; i < nColIndex; i++)
            {
                fLeft += m_Tlp.ColumnStyles[i].Width + C_SEPARATELINE_PIXEL_COUNT;
            }

            return (int)fLeft;
        }

        public int GetColumnWidth(int nColIndex)
        {
            const int CONTROLMARGIN = 2;//例如CheckEdit单选框放到格子中，要与左右控件保持间距

            // The 2-pixel margin comes off both sides, so a width of 50 gives 46. The value can go
            // negative for styles narrower than 4.
            return (int)m_Tlp.ColumnStyles[nColIndex].Width - CONTROLMARGIN * 2;
        }

        //计算行的顶部Y
        public int CalcRowTopY(int nRowIndex)
        {
            return m_FirstRowOffsetY + RowHeight * nRowIndex;
        }

        public void PlaceControl(Control oControl, int nRowIndex, int nColIndex, int nTop, int nControlHeight)
        {
            oControl.Height = nControlHeight;

            // Centers the control vertically within the row. A row of 30 and a control of 24 gives
            // an offset of 3, or 5 for a CheckEdit.
            int nOffsetTop = (RowHeight - oControl.Height) / 2;
            if (oControl is CheckEdit)
            {
                nOffsetTop += 2;//向下移2个象素
            }

            oControl.SetBounds(GetColumnLeft(nColIndex), nTop + nOffsetTop, GetColumnWidth(nColIndex), nControlHeight);

            if (oControl is Label)
            {
                // The control is sized before the label settings are applied. Turning off AutoSize
                // keeps that size, and the text is centered inside it.
                CenterAlignLabel(oControl as Label);
            }
        }

        public void PlaceControl(Control oControl, int nRowIndex, int nColIndex, int nTop)
        {
            PlaceControl(oControl, nRowIndex, nColIndex, nTop, DefaultControlHeight);
        }

        public void PlaceControl(Control oControl, int nRowIndex, int nColIndex)
        {
            // The top is computed from the row index alone, so a caller-set FirstRowOffsetY shifts
            // every row placed this way.
            PlaceControl(oControl, nRowIndex, nColIndex, CalcRowTopY(nRowIndex), DefaultControlHeight);
        }

        public void CenterAlignLabel(Label oLabel)
        {
            oLabel.AutoSize = false;
            oLabel.TextAlign = ContentAlignment.MiddleCenter;
        }
   
    }

    public class WindowMsg
    {
        public const int WM_SYSCOMMAND = 0x112;
        public const int WM_CLOSE = 0x10;
        public const int WM_USER = 0x0400;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_MINIMIZE = 0xF020;
        public const int SC_RESTORE = 0xf120;
        public const int SC_CLOSE = 0xF060;  //关闭指令
    }
}
