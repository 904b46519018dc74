/*
 * Represents one row of the room grid and owns that row's cells. The constructor asks the grid for
 * one cell per existing column and attaches each cell to this row and to its column. Cells are
 * reached by column index or column name. The row list keeps the row's Index in step with its
 * position, and changing the height asks the grid to repaint.
 */
using System;

using System.Windows.Forms;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// Represents Row in ControlRoomGrid control
    /// </summary>
    public class CRoomGridRow
    {
        public const int C_DefaultRowHeight = 30;

        //////////////////////////////////////////////////////////////////////
        #region Variables
        private CRoomGrid m_Grid;
        /// <summary>
        /// Sized to the grid's column count at construction; the array is not resized here if
        /// columns change later.
        /// </summary>
        private CRoomGridCell[] m_Cells;
        private string m_Name = "";
        private object m_Tag = null;
        private int m_Height = 0;
        private int m_Index = 0;
        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Constructor

        public CRoomGridRow(CRoomGrid oGrid, string sName, int nRowIndex)
        {
            m_Grid = oGrid;
            m_Name = sName;
            m_Index = nRowIndex;

            int nColumnsCount = m_Grid.ColumnsCount;
            m_Cells = new CRoomGridCell[nColumnsCount];

            CRoomGridCell oCell;
            for (int i = 0; i < nColumnsCount; i++)
            {
                // Cells come from the grid's CreateGridCell. Attaching each one gives it its row
                // and column index and copies the column style into it.
                oCell = m_Grid.CreateGridCell();
                oCell.F_SetRowAndColumn(this,m_Grid.Columns[i]);
                m_Cells[i] = oCell;
            }

        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Properties

        public int Index
        {
            get
            {
                return m_Index;
            }
        }
        /// <summary>
        /// Called by the row list after a removal so that Index keeps matching the row's position
        /// in the list.
        /// </summary>
        internal void F_SetIndex(int nIndex)
        {
            m_Index = nIndex;
        }

        public CRoomGrid Grid
        {
            get
            {
                return m_Grid;
            }
        }
        /// <summary>
        /// Reference to data view object
        /// </summary>
        public CRoomGridView GridView
        {
            get
            {
                return m_Grid.GridView;
            }
        }
        public CRoomGridCell this[object vColumnIndexOrName]
        {
            get
            {
                 // Strings are treated as column names, so "2" is looked up as a name, not as
                 // index 2. Anything else goes through Convert.ToInt32, so a null key selects
                 // column 0 and 2.5 rounds to column 2.
                 if (vColumnIndexOrName is string)
                 {
                     string sColumnName = Convert.ToString(vColumnIndexOrName);
                     int nColumnIndex = m_Grid.Columns.IndexOf(sColumnName);
                     return m_Cells[nColumnIndex];
                 }
                 else
                 {
                     int nColumnIdex = Convert.ToInt32(vColumnIndexOrName);
                     return m_Cells[nColumnIdex];
                 }
            }
        }
        /// <summary>
        /// Get or set User defined object for Row
        /// </summary>
        public object Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                m_Tag = value;
            }
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
        }
        /// <summary>
        /// Height of row
        /// </summary>
        public int Height
        {
            get
            {
                // A stored height of zero or less means the default is used: a new row reports 30,
                // and assigning 0 restores the default.
                if (m_Height > 0) return m_Height;
                else return CRoomGridRow.C_DefaultRowHeight;
            }
            set
            {
                if (m_Height != value)
                {
                    m_Height = value;
                    // A repaint is requested only when the stored value actually changes.
                    m_Grid.Invalidate();
                }
            }
        }
        #endregion

    }

}
