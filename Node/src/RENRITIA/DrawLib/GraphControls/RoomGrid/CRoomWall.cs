/*
 * Models the walls of room grid cells in two forms. CRoomWall is the live wall of a CRoomGridCell:
 * it keeps the cell style's own Border object, works out its wall type from that border's line
 * weight, and answers HasWall by checking for a neighbour cell. CRoomWallObject is a serializable
 * snapshot: it takes its own copy of the border, stores HasWall as a plain value, and leaves its
 * cell out of serialization. Both implement IRoomWall, so CopyFrom can move values in either
 * direction between a live wall and a snapshot. SetWallType rewrites the border's style and
 * weight, then updates the wall type to match.
 */
using System;

using System.Drawing;

using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// Represents Border  in ControlRoomGrid control
    /// </summary>
    public class CRoomWall : IRoomWall
    {
        #region Variables

        /// <summary>
        /// Owning cell; HasWall reads its neighbour links, so it must be set before HasWall is read
        /// for any of the four directions.
        /// </summary>
        CRoomGridCell m_Cell = null;
        /// <summary>
        /// Picks which neighbour HasWall checks and which edge of the bounds PaintActiveEmptyWall
        /// draws on; set only by the constructor.
        /// </summary>
        RoomWallDirection m_WallDirection = RoomWallDirection.Left;
        /// <summary>
        /// Follows the border weight through CopyFromBorder, except in CopyFrom, which takes the
        /// source's type as it is.
        /// </summary>
        RoomWallType m_WallType = RoomWallType.None;
        /// <summary>
        /// Not set by the constructor, so it stays 0 until the ID setter or CopyFrom assigns it.
        /// </summary>
        int m_ID = 0;

        /// <summary>
        /// Starts true; when false, PaintActiveEmptyWall draws nothing.
        /// </summary>
        bool m_IsActiveWall = true;

        Border m_Border = null;

        #endregion
        ////////////////////////////////////////////////////////////////////////////////////
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        internal CRoomWall(CRoomGridCell oCell, RoomWallDirection eWallDirection, Border oBorder)
        {
            m_Cell = oCell;
            m_WallDirection = eWallDirection;
            // Keeps a reference to the style's own border object, so SetWallType changes the cell
            // style directly.
            m_Border = oBorder;
            // Reads oBorder.Weight with no null check, so the border passed in must not be null.
            CopyFromBorder(oBorder);
        }

        /// <summary>
        /// Maps the weight of the border passed in, not necessarily m_Border; for example, a Medium
        /// border gives Thick and a Hairline border gives Normal.
        /// </summary>
        internal void CopyFromBorder(Border oBorder)
        {
            // Hairline and Thin count as normal walls, Medium and Thick as thick; anything else
            // counts as removed.
            switch (oBorder.Weight)
            {
                case LineWeight.None:
                    m_WallType = RoomWallType.None;
                    break;
                case LineWeight.Hairline:
                    m_WallType = RoomWallType.Normal;
                    break;
                case LineWeight.Thin:
                    m_WallType = RoomWallType.Normal;
                    break;
                case LineWeight.Medium:
                    m_WallType = RoomWallType.Thick;
                    break;
                case LineWeight.Thick:
                    m_WallType = RoomWallType.Thick;
                    break;
                default:
                    m_WallType = RoomWallType.None;
                    break;
            }
        }

        #endregion

        #region IRoomWall
        /// <summary>
        /// Returns the shared style border itself, so a caller that changes it changes the cell
        /// style and bypasses the wall type.
        /// </summary>
        public Border Border
        {
            get
            {
                return m_Border;
            }
        }
        public IRoomGridCell Cell
        {
            get
            {
                return m_Cell;
            }
        }
        public RoomWallDirection WallDirection
        {
            get
            {
                return m_WallDirection;
            }
        }
        public RoomWallType WallType
        {
            get
            {
                return m_WallType;
            }
        }
        /// <summary>
        /// Any direction outside the four named sides reports false.
        /// </summary>
        public bool HasWall
        {
            get
            {
                switch (m_WallDirection)
                {
                    case RoomWallDirection.Left:
                        // True when a neighbour exists on that side, so edge walls of the grid
                        // report false.
                        return m_Cell.LeftCell != null;
                    case RoomWallDirection.Top:
                        return m_Cell.UpCell != null;
                    case RoomWallDirection.Right:
                        return m_Cell.RightCell != null;
                    case RoomWallDirection.Bottom:
                        return m_Cell.DownCell != null;
                    default:
                        return false;                    
                }
            }
        }
        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }
        /// <summary>
        /// The direction is never copied, so the wall keeps its own side. If m_Border is null, the
        /// border values are skipped, but the type, ID and active flag are still copied.
        /// </summary>
        public void CopyFrom(IRoomWall oRoomWall)
        {
            if (oRoomWall is CRoomWall)
            {
                // The owning cell is taken over only from another live wall; a wall of another
                // type keeps its current cell.
                m_Cell = oRoomWall.Cell as CRoomGridCell;
            }
            // Copies values into the shared style border instead of replacing it, so the cell
            // style follows.
            if (m_Border != null) m_Border.CopyFrom(oRoomWall.Border);
            // Copied as is rather than rederived from the border, so if the source's type and
            // border disagree, this wall takes the source's type.
            m_WallType = oRoomWall.WallType;
            m_ID = oRoomWall.ID;
            m_IsActiveWall = oRoomWall.IsActiveWall;
        }
        /// <summary>
        /// True only for None; Normal and Thick walls both count as present.
        /// </summary>
        public bool WallIsRemoved 
        {
            get
            {
                return (m_WallType == RoomWallType.None);
            }            
        }
        public bool IsThickWall
        {
            get
            {
                return (m_WallType == RoomWallType.Thick);
            }            
        }
        /// <summary>
        /// The setter only stores the value; it does not trigger a repaint or any other effect.
        /// </summary>
        public bool IsActiveWall
        {
            get 
            {
                return m_IsActiveWall;
            }
            set
            {
                if (m_IsActiveWall != value)
                {
                    m_IsActiveWall = value;
                }
            }
        }
        /// <summary>
        /// Draws onto e.ExtendedGraphics along one edge of rcBounds; a wall that has a line, or an
        /// inactive wall, draws nothing here.
        /// </summary>
        public void PaintActiveEmptyWall(CRoomGridCellPaintArgs e, Rectangle rcBounds)
        {
            // Only active walls with no line get the open-wall marks.
            if (m_IsActiveWall && m_WallType == RoomWallType.None)
            {
                // Read on every call, so changing the static value affects the next paint of every
                // wall. If the value is more than half the side, the dashes overlap: with 40 on a
                // 60 pixel side they cover 0 to 40 and 20 to 60.
                int nIndent = CRoomWall.gEmptyWallIndent;
                // Built from this wall's border colour; the wall's Border must not be null here.
                Border oWall = new Border(this.Border.Color, LineStyle.Dash, LineWeight.Hairline);

                if (m_WallDirection == RoomWallDirection.Left || m_WallDirection == RoomWallDirection.Right)
                {
                    int nTop = rcBounds.Top;
                    // Draws two short dashes, each gEmptyWallIndent long, one from each end of the
                    // side, leaving the middle open; with the default of 16 on a 60 pixel side,
                    // the dashes cover 0 to 16 and 44 to 60.
                    int nBottom = rcBounds.Top + nIndent;
                    // A left wall uses the rectangle's left edge and a right wall its right edge,
                    // so walls of adjacent cells can share the same x position.
                    int X = m_WallDirection == RoomWallDirection.Left ? rcBounds.X : rcBounds.Right;
                    e.ExtendedGraphics.DrawBorder(oWall, X, nTop, X, nBottom);

                    nTop = rcBounds.Bottom - nIndent;
                    nBottom = rcBounds.Bottom;
                    e.ExtendedGraphics.DrawBorder(oWall, X, nTop, X, nBottom);
                }
                else
                {
                    // Horizontal walls follow the same pattern along the width; with the default
                    // of 16 on an 80 pixel wide cell, the dashes cover 0 to 16 and 64 to 80 from
                    // the left edge.
                    int nLeft = rcBounds.Left;
                    int nRight = rcBounds.Left + nIndent;
                    // Top walls use the upper edge and bottom walls the lower edge.
                    int Y = m_WallDirection == RoomWallDirection.Top ? rcBounds.Y : rcBounds.Bottom;
                    e.ExtendedGraphics.DrawBorder(oWall, nLeft, Y, nRight, Y);

                    nLeft = rcBounds.Right - nIndent;
                    nRight = rcBounds.Right;
                    e.ExtendedGraphics.DrawBorder(oWall, nLeft, Y, nRight, Y);
                }
            }
        }
        /// <summary>
        /// Length in pixels of each open-wall dash; it is shared by all walls.
        /// </summary>
        public static int gEmptyWallIndent = 16;
        /// <summary>
        /// NoBorder ends as type None, NormalBorder and unknown kinds as Normal, and ThickBorder as
        /// Thick. Because the border is shared, the cell style changes at once.
        /// </summary>
        public void SetWallType(RoomCellsBorderType oBorderType)
        {
            // Without a border nothing changes, not even the wall type.
            if (m_Border == null) return;

            switch (oBorderType)
            {
                case RoomCellsBorderType.NoBorder:
                    m_Border.SetValues(m_Border.Color, LineStyle.None, LineWeight.None);
                    break;
                case RoomCellsBorderType.NormalBorder:
                    // A normal wall is drawn as a dashed hairline.
                    m_Border.SetValues(m_Border.Color, LineStyle.Dash, LineWeight.Hairline);
                    break;
                case RoomCellsBorderType.ThickBorder:
                    // Thick walls are continuous lines, unlike the dashed normal walls.
                    m_Border.SetValues(m_Border.Color, LineStyle.Continuous, LineWeight.Thick);
                    break;
                default:
                    // Unknown types fall back to a normal wall.
                    m_Border.SetValues(m_Border.Color, LineStyle.Dash, LineWeight.Hairline);
                    break;
            }
            // Rederives the wall type from the border just set, so both stay in agreement.
            CopyFromBorder(m_Border);
        }
        #endregion
    }
    /// <summary>
    /// Represents Border object in ControlRoomGrid control that can be readed and saved
    /// </summary>
    [Serializable()]
    public class CRoomWallObject : IRoomWall
    {   
        #region Variables

        /// <summary>
        /// Not serialized, so after deserialization Cell is null.
        /// </summary>
        [NonSerialized()]
        IRoomGridCell m_Cell = null;

        /// <summary>
        /// Set by the constructors only; CopyFrom leaves it unchanged.
        /// </summary>
        RoomWallDirection m_WallDirection = RoomWallDirection.Left;
        RoomWallType m_WallType = RoomWallType.None;

        /// <summary>
        /// Stored, not computed, since a detached copy has no neighbours to look at.
        /// </summary>
        bool m_HasWall = false;

        bool m_IsActiveWall =true;

        Border m_Border = null;
        /// <summary>
        /// Serialized with the other values, so a saved snapshot restores the ID it held.
        /// </summary>
        int m_ID = 0;

        #endregion
        ////////////////////////////////////////////////////////////////////////////////////
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        internal CRoomWallObject(IRoomGridCell oCell, RoomWallDirection eWallDirection, Border oBorder,bool bHasWall)
        {
            // This constructor keeps the caller's border reference without copying it, unlike the
            // copying constructor, so later changes through either one reach the other.
            m_Cell = oCell;
            m_WallDirection = eWallDirection;
            m_Border = oBorder;

            m_HasWall = bHasWall;
            
            // Weight is read with no null check, so oBorder must not be null here.
            switch (oBorder.Weight)
            {
                case LineWeight.None:
                    m_WallType = RoomWallType.None;
                    break;
                case LineWeight.Hairline:
                    m_WallType = RoomWallType.Normal;
                    break;
                case LineWeight.Thin:
                    m_WallType = RoomWallType.Normal;
                    break;
                case LineWeight.Medium:
                    m_WallType = RoomWallType.Thick;
                    break;
                case LineWeight.Thick:
                    m_WallType = RoomWallType.Thick;
                    break;
                default:
                     m_WallType = RoomWallType.None;
                    break;
            }
            // Repeats the switch just above; the result is the same.
            CopyFromBorder(oBorder);
        }

        /// <summary>
        /// A null border leaves the current wall type as it is.
        /// </summary>
        internal void CopyFromBorder(Border oBorder)
        {
            if (oBorder == null) return;
            switch (oBorder.Weight)
            {
                case LineWeight.None:
                    m_WallType = RoomWallType.None;
                    break;
                case LineWeight.Hairline:
                    m_WallType = RoomWallType.Normal;
                    break;
                case LineWeight.Thin:
                    m_WallType = RoomWallType.Normal;
                    break;
                case LineWeight.Medium:
                    m_WallType = RoomWallType.Thick;
                    break;
                case LineWeight.Thick:
                    m_WallType = RoomWallType.Thick;
                    break;
                default:
                    m_WallType = RoomWallType.None;
                    break;
            }
        }

        /// <summary>
        /// The direction is set first because CopyFrom never copies it. The cell is assigned last,
        /// so the cell passed in overrides any cell CopyFrom took from a CRoomWallObject source.
        /// </summary>
        internal CRoomWallObject(IRoomGridCell oCell, IRoomWall oRoomWall)
        {
            m_WallDirection = oRoomWall.WallDirection;
            CopyFrom(oRoomWall);
            m_Cell = oCell;
        }

        #endregion
        ///////////////////////////////////////////////////////////////////////////////////////
        #region IRoomWall
        public IRoomGridCell Cell
        {
            get
            {
                return m_Cell;
            }
        }
        public RoomWallDirection WallDirection
        {
            get
            {
                return m_WallDirection;
            }
        }
        public RoomWallType WallType
        {
            get
            {
                return m_WallType;
            }
        }
        public bool HasWall
        {
            get
            {
                return m_HasWall;
            }
        }
        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }
        /// <summary>
        /// A cell is taken only from another snapshot; when copying from a live CRoomWall, the
        /// current cell is kept.
        /// </summary>
        public void CopyFrom(IRoomWall oRoomWall)
        {
            if (oRoomWall is CRoomWallObject )
            {
                m_Cell = oRoomWall.Cell;
            }

            // Takes its own copy of the border, so later changes here do not reach the source
            // cell.
            m_Border =  new Border(oRoomWall.Border);
            
            // Taken as is from the source, not rederived from the copied border.
            m_WallType = oRoomWall.WallType;
            // When the source is a CRoomWall, this records its neighbour check at the moment of
            // copying; it does not change afterwards.
            m_HasWall = oRoomWall.HasWall;
            m_ID = oRoomWall.ID;
            m_IsActiveWall = oRoomWall.IsActiveWall;
        }

        public bool WallIsRemoved 
        {
            get
            {
                return (m_WallType == RoomWallType.None);
            }            
        }
        public bool IsThickWall
        {
            get
            {
                return (m_WallType == RoomWallType.Thick);
            }            
        }
        public bool IsActiveWall
        {
            get 
            {
                return m_IsActiveWall;
            }
            set
            {
                if (m_IsActiveWall != value)
                {
                    m_IsActiveWall = value;
                }
            }
        }
        /// <summary>
        /// Same border rewrite as the live wall, but on this snapshot's border, so the source cell
        /// is not touched unless this object was built with a shared border by the first
        /// constructor.
        /// </summary>
        public void SetWallType(RoomCellsBorderType oBorderType)
        {
            // Without a border the wall type also stays unchanged.
            if (m_Border == null) return;
            
            switch (oBorderType)
            {
                case RoomCellsBorderType.NoBorder:
                    m_Border.SetValues(m_Border.Color, LineStyle.None, LineWeight.None);            
                    break;
                case RoomCellsBorderType.NormalBorder:
                    m_Border.SetValues(m_Border.Color, LineStyle.Dash, LineWeight.Hairline);            
                    break;
                case RoomCellsBorderType.ThickBorder:
                    m_Border.SetValues(m_Border.Color, LineStyle.Continuous, LineWeight.Thick);            
                    break;
                default:
                    m_Border.SetValues(m_Border.Color, LineStyle.Dash, LineWeight.Hairline);            
                    break;
            }          

            // Sets the type straight from the requested kind instead of rederiving it from the
            // border; unknown kinds count as normal.
            switch (oBorderType)
            {
                case RoomCellsBorderType.NoBorder:
                    this.m_WallType = RoomWallType.None;                    
                    break;
                case RoomCellsBorderType.NormalBorder:
                    this.m_WallType = RoomWallType.Normal;
                    break;
                case RoomCellsBorderType.ThickBorder:
                    this.m_WallType = RoomWallType.Thick;
                    break;
                default:
                    this.m_WallType = RoomWallType.Normal;
                    break;
            }
        }
        /// <summary>
        /// Empty: a snapshot draws no open-wall marks.
        /// </summary>
        public void PaintActiveEmptyWall(CRoomGridCellPaintArgs e, Rectangle rcBounds)
        {
        }
        /// <summary>
        /// Returns the snapshot's border; changes made through it stay in this object unless the
        /// border was passed in by the first constructor.
        /// </summary>
        public Border Border
        {
            get
            {
                return m_Border;
            }
        }    
        #endregion
    
    }

}
