using System;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// Keeps a pair of external scroll bars and a room grid in step both ways. The grid's
    /// visibility events copy range and position into a bar, and moving a bar sets the grid's top
    /// row or left column.
    /// </summary>
    public class CRoomScrollBarManager
    {
        private HScrollBar m_HScrollBar = null;
        private VScrollBar m_VScrollBar = null;

        private RENRITIA.DrawLib.GraphControls.ControlRoomGrid m_GridControl = null;
        public CRoomScrollBarManager(RENRITIA.DrawLib.GraphControls.ControlRoomGrid oGridControl, HScrollBar oHScrollbar, VScrollBar oVScrollBar)
        {
            m_GridControl = oGridControl;
            m_HScrollBar = oHScrollbar;
            m_VScrollBar = oVScrollBar;

            if (m_GridControl != null)
            {
                m_GridControl.TopRowChanged += new RENRITIA.DrawLib.GraphControls.RoomGrid.RoomTopRowChangedHandler(m_GridControl_TopRowChanged);
                m_GridControl.LeftColumnChanged += new RENRITIA.DrawLib.GraphControls.RoomGrid.RoomLeftColumnChangedHandler(m_GridControl_LeftColumnChanged);

                m_GridControl.VScrollBarVisibleChanged += new EventHandler(m_GridControl_VScrollBarVisibleChanged);
                m_GridControl.HScrollBarVisibleChanged += new EventHandler(m_GridControl_HScrollBarVisibleChanged);
            }

            if (m_HScrollBar != null)
            {
                // A bar stays disabled until the grid reports its bar as visible, and a disabled
                // bar neither sends nor takes position changes.
                m_HScrollBar.Enabled = false;
                m_HScrollBar.ValueChanged += new EventHandler(m_HScrollBar_ValueChanged);
            }

            if (m_VScrollBar != null)
            {
                m_VScrollBar.Enabled = false;
                m_VScrollBar.ValueChanged += new EventHandler(m_VScrollBar_ValueChanged);
            }
        }


        private void m_GridControl_HScrollBarVisibleChanged(object sender, EventArgs e)
        {
            if (m_HScrollBar != null)
            {
                RENRITIA.DrawLib.GraphControls.RoomGrid.CRoomScrollBarProperties oProperty = m_GridControl.GetHScrollBarProperties();
                m_HScrollBar.Minimum = oProperty.Minimum;
                m_HScrollBar.Maximum = oProperty.Maximum;
                m_HScrollBar.Enabled = oProperty.Visible;
                m_HScrollBar.SmallChange = 1;
                m_HScrollBar.LargeChange = oProperty.LargeChange;
                // Value is set last, after Minimum, Maximum and LargeChange, so it is checked
                // against the new range rather than the old one.
                m_HScrollBar.Value = oProperty.Value;
            }
        }

        private void m_GridControl_VScrollBarVisibleChanged(object sender, EventArgs e)
        {
            if (m_VScrollBar != null)
            {
                RENRITIA.DrawLib.GraphControls.RoomGrid.CRoomScrollBarProperties oProperty = m_GridControl.GetVScrollBarProperties();
                m_VScrollBar.Minimum = oProperty.Minimum;
                m_VScrollBar.Maximum = oProperty.Maximum;
                m_VScrollBar.Enabled = oProperty.Visible;
                m_VScrollBar.SmallChange = 1;
                m_VScrollBar.LargeChange = oProperty.LargeChange;
                m_VScrollBar.Value = oProperty.Value;
            }
        }

        private void m_GridControl_LeftColumnChanged(object sender, RENRITIA.DrawLib.GraphControls.RoomGrid.CRoomLeftColumnChangedArgs e)
        {
            // While the horizontal bar is pushing its value into the grid, this handler returns
            // early, so the change the grid reports back does not feed the bar again and loop.
            if (m_HSNotFired) return;
            if (m_HScrollBar != null)
            {
                if (m_HScrollBar.Enabled)
                {
                    m_HScrollBar.Value = e.LeftColumnIndex;
                }
            }
        }

        private void m_GridControl_TopRowChanged(object sender, RENRITIA.DrawLib.GraphControls.RoomGrid.CRoomTopRowChangedArgs e)
        {
            // While the vertical bar is pushing its value into the grid, this handler returns
            // early, so the grid's echo does not set the bar again.
            if (m_VSNotFired) return;
            if (m_VScrollBar != null)
            {
                if (m_VScrollBar.Enabled)
                {
                    m_VScrollBar.Value = e.TopRowIndex;
                }
            }
        }

        private bool m_VSNotFired = false;
        private bool m_HSNotFired = false;

        private void m_VScrollBar_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Set before touching the grid, so TopRowChanged fired by the next assignment is
                // ignored; the finally block clears it even when the assignment throws.
                m_VSNotFired = true;
                if (this.m_VScrollBar.Enabled)
                {
                    m_GridControl.GridView.TopRowIndex = m_VScrollBar.Value;
                }
            }
            catch (System.Exception oex)
            {
            }
            finally
            {
                m_VSNotFired = false;
            }
        }

        private void m_HScrollBar_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Set before touching the grid, so LeftColumnChanged fired by the next assignment
                // is ignored; the finally block clears it even when the assignment throws.
                m_HSNotFired = true;
                if (this.m_HScrollBar.Enabled)
                {
                    m_GridControl.GridView.LeftColumnIndex = m_HScrollBar.Value;
                }
            }
            catch (System.Exception oex)
            {
            }
            finally
            {
                m_HSNotFired = false;
            }
        }
    }


    public class CRoomStateChangedArgs
    {
        private int m_StartRoomID = 0;

        public CRoomStateChangedArgs(int nStartRoomID)
        {
            m_StartRoomID = nStartRoomID;
        }

        /// <summary>
        /// The postion of room
        /// </summary>
        public int StartRoomID
        {
            get { return m_StartRoomID; }
        }

        /// <summary>
        /// The postion of room
        /// </summary>
        public int StartRoomIndex
        {
            // Room IDs count from 1, so ID 1 maps to index 0.
            get { return m_StartRoomID - 1; }
        }
    }
}
