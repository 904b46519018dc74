/*
 * Keeps the grid's rows in a list whose positions match each row's Index. Add appends a row
 * numbered by the current count, Remove renumbers the rows after the removed one, and Clear
 * empties the list and asks the grid to repaint.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// Collection of Rows in ControlRoomGrid control
    /// </summary>
    public class CRoomRowList
    {
        #region Variables
        CRoomGrid m_Grid;
        List<CRoomGridRow> m_List = new List<CRoomGridRow>();
        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Constructor

        public CRoomRowList(CRoomGrid oGrid)
        {
            m_Grid = oGrid;            
        }
        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Properties
        public CRoomGrid Grid
        {
            get
            {
                return m_Grid;
            }
        }
        public ControlRoomGrid GridControl
        {
            get
            {
                return m_Grid.GridControl;
            }
        }
        /// <summary>
        /// Reference to view object
        /// </summary>
        public CRoomGridView GridView
        {
            get
            {
                return m_Grid.GridView;
            }
        }
        public CRoomGridRow this[int nRowIndex]
        {
            get
            {
                return m_List[nRowIndex];
            }
        }
        public int Count
        {
            get
            {
                return m_List.Count;
            }
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Private functions

        public CRoomGridRow Add(string sRowName = "" )
        {
            // The new row's index is the count before adding, so the fourth row added gets index
            // 3.
            CRoomGridRow oRow = new CRoomGridRow(m_Grid, sRowName, m_List.Count);
            m_List.Add(oRow);
            return oRow;
        }

        public int IndexOf(string sRowName)
        {
            // A null or empty name always returns -1, so rows created with the default empty name
            // cannot be found by name. When names repeat, the first match wins.
            if (string.IsNullOrEmpty(sRowName))
            {
                return -1;
            }
            else
            {
                for (int i = 0; i < m_List.Count; i++)
                {
                    if (m_List[i].Name == sRowName) 
                        return i;
                }
                return -1;
            }
        }
        public void Remove(int nRowIndex)
        {
            m_List.RemoveAt(nRowIndex);
            // Rows after the removed one shift down and are renumbered from that position, so
            // removing index 1 of four rows makes old rows 2 and 3 become rows 1 and 2. Unlike
            // Clear, this does not ask for a repaint.
            for(int i = nRowIndex; i < this.Count; i ++)
            {
                this[i].F_SetIndex(i);  
            }
        }
        public void Clear()
        {
            m_List.Clear();
            Grid.Invalidate();
        }

        public int GetRowHeight(int nRowIndex)
        {
            // Returns the row's effective height, which is 30 when no positive height was set.
            return m_List[nRowIndex].Height;
        }

        #endregion

    }


}
