/*
 * Two cell-selection tools for a room grid. CRoomToolRubberBanding activates on mouse down over a
 * cell, or on the first move when it is not modal. On each move it computes a box snapped to the
 * outer edges of the first and current cells, draws it as an XOR box, and replaces the selection
 * with every cell in the spanned rows and columns. On mouse up, a short drag acts as a click, and
 * otherwise the box goes to SelectInRectangle. CRoomToolSelecting performs one select and click
 * when started and reports a changed selection on mouse up.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
   #region CSketchRubberBanding

   [Serializable]
   public class CRoomToolRubberBanding : CRoomGridTool
   {
      bool myModal;
      bool myAutoScrolling;

      [NonSerialized]
      Rectangle myBox;
      [NonSerialized]
      bool myActive;

      /// <summary>
      /// Holds the last cell the selection was rebuilt for, so ComputeRubberBandBox skips the
      /// rebuild while the pointer stays in that cell.
      /// </summary>
      CRoomGridCell m_LastGridCell = null;

      public Rectangle Box { get { return this.myBox; } set { this.myBox = value; } }
      public virtual bool Modal { get { return this.myModal; } set { this.myModal = value; } }
      public bool Active { get { return this.myActive; } set { this.myActive = value; } }
      public virtual bool AutoScrolling
      {
         get
         {
            return this.myAutoScrolling;
         }
         set
         {
            // Turning auto-scrolling on also switches XOR drawing off on an attached control.
            this.myAutoScrolling = value;
            if (value && this.GridControl != null) 
            {
               this.GridControl.DrawsXorMode = false;
            }
         }
      }

      #region Constructors

      public CRoomToolRubberBanding(CRoomGrid oGrid) : base(oGrid) { }

      #endregion Constructors
      
      
      #region Methods

      /// <summary>
      /// Refuses when the control disallows selection, when the context button is in use, or when
      /// the first press is not over a cell.
      /// </summary>
      public override bool CanStart()
      {
         if (!this.GridControl.CanSelectObjects())
         {
            return false;
         }
         if (this.LastInput.IsContextButton)
         {
            return false;
         }

         CRoomGridCell oCell = this.GridView.PickCellByLocation(this.FirstInput.ViewPoint);
         return oCell != null;
      }

      public override void Stop()
      {
         this.GridControl.DrawXorBox(this.Box, false);
         this.GridControl.StopAutoScroll();
         this.Active = false;
      }

      void Activate()
      {
         this.Active = true;
         this.Box = new Rectangle(this.FirstInput.ViewPoint.X, this.FirstInput.ViewPoint.Y, 0, 0);
         // Holding Shift keeps the existing selection; otherwise the selection is cleared and the
         // control repainted before dragging starts.
         if (!this.FirstInput.Shift && !this.Selection.IsEmpty)
         {
            this.Selection.Clear();
            this.GridControl.Refresh();
         }
      }

      public override void DoMouseDown()
      {
         if (this.CanStart())
         {
            this.Activate();
         }
      }

      public override void DoMouseMove()
      {
         if (Active)
         {
            Rectangle box = this.Box;
            this.Box = this.ComputeRubberBandBox();
            // The XOR box is redrawn only when the newly computed box differs from the previous
            // one.
            if (!object.Equals(box, this.Box))
            {
               this.GridControl.DrawsXorMode = true;
               this.GridControl.DrawXorBox(this.Box, true);
            }
            if (this.AutoScrolling)
            {
               this.GridControl.DoAutoScroll(this.LastInput.ViewPoint);
            }
         }
         else
         {
            if (this.Modal)
            {
               return;
            }
            // Start automatically if non-modal
            this.Activate();
         }
      }

      public override void DoMouseUp()
      {
         if (this.Active)
         {
            this.Box = this.ComputeRubberBandBox();
            this.DoRubberBand(this.Box);
         }
         this.StopTool();
      }

      public virtual Rectangle ComputeRubberBandBox()
      {
         Point oFirst = this.FirstInput.ViewPoint;
         Point oLast = this.LastInput.ViewPoint;
         CRoomGridCell oFirstGridCell = this.FirstInput.GridCell;
         CRoomGridCell oLastGridCell = this.LastInput.GridCell;
         // Example, taking 20-pixel columns and rows at index*20: dragging right and down from row
         // 1, col 2 to row 3, col 4 gives x1 40, x2 80+20 = 100, y1 20, y2 60+20 = 80, so the box
         // covers both end cells fully. For leftward or upward drags, the first cell's width or
         // height is added instead.
         if (oFirstGridCell != null && oLastGridCell != null)
         {
            int x1 = this.GridView.ColumnIndexToX(oFirstGridCell.ColumnIndex);
            int x2 = this.GridView.ColumnIndexToX(oLastGridCell.ColumnIndex);
            int y1 = this.GridView.RowIndexToY(oFirstGridCell.RowIndex);
            int y2 = this.GridView.RowIndexToY(oLastGridCell.RowIndex);
            
            if ((oFirst.X <= oLast.X) && (oFirst.Y <= oLast.Y))
            {
               x2 += this.GridView.GetColumnWidth(oLastGridCell.ColumnIndex);
               y2 += this.GridView.GetRowHeight(oLastGridCell.RowIndex);
            }
            else if ((oFirst.X <= oLast.X) && (oFirst.Y > oLast.Y))
            {
               x2 += this.GridView.GetColumnWidth(oLastGridCell.ColumnIndex);
               y1 += this.GridView.GetRowHeight(oFirstGridCell.RowIndex);
            }
            else if ((oFirst.X > oLast.X) && (oFirst.Y <= oLast.Y))
            {
               x1 += this.GridView.GetColumnWidth(oFirstGridCell.ColumnIndex);
               y2 += this.GridView.GetRowHeight(oLastGridCell.RowIndex);
            }
            else if ((oFirst.X > oLast.X) && (oFirst.Y > oLast.Y))
            {
               x1 += this.GridView.GetColumnWidth(oFirstGridCell.ColumnIndex);
               y1 += this.GridView.GetRowHeight(oFirstGridCell.RowIndex);
            }

            // Row and column ranges are ordered low to high so the loops below work for any drag
            // direction.
            int r1 = oFirstGridCell.RowIndex  <= oLastGridCell.RowIndex    ? oFirstGridCell.RowIndex    : oLastGridCell.RowIndex;
            int r2 = oFirstGridCell.RowIndex  <= oLastGridCell.RowIndex    ? oLastGridCell.RowIndex     : oFirstGridCell.RowIndex;
            int c1 = oFirstGridCell.ColumnIndex <= oLastGridCell.ColumnIndex ? oFirstGridCell.ColumnIndex : oLastGridCell.ColumnIndex;
            int c2 = oFirstGridCell.ColumnIndex <= oLastGridCell.ColumnIndex ? oLastGridCell.ColumnIndex  : oFirstGridCell.ColumnIndex;
            
            // In the earlier example the selection becomes the 3 by 3 block of rows 1 to 3 and
            // columns 2 to 4, nine cells.
            if (m_LastGridCell != oLastGridCell)
            {
               this.GridView.Selection.Clear();
               for (int r = r1; r <= r2; r++)
               {
                  for (int c = c1; c <= c2; c++)
                  {
                     this.GridView.Selection.Add(this.Grid.Cells(r, c));
                  }
               }
               m_LastGridCell = oLastGridCell;
               this.GridView.Invalidate();
            }

            Rectangle box = Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
            // Shrinking by 3 on every side pulls the box in from the cell edges, so 40..100
            // becomes 43..97.
            box.Inflate(-3, -3);
            return box;
         }
         // When the press or the current point lies off the grid, the previous box is returned and
         // the selection is left unchanged.
         return this.Box;
      }

      public virtual void DoRubberBand(Rectangle box)
      {
         // A drag within the drag-size threshold is treated as a plain select and click at the
         // release point.
         if (!this.IsBeyondDragSize())
         {
            this.DoSelect(this.LastInput);
            this.DoClick(this.LastInput);
         }
         else
         {
            Rectangle rect = box;
            this.GridView.SelectInRectangle(rect);
         }
      }

      #endregion 
   }

   #endregion 

   public class CRoomToolSelecting : CRoomGridTool
   {
      public CRoomToolSelecting(CRoomGrid oGrid) : base(oGrid) { }

      #region Methods

      /// <summary>
      /// One-shot tool: the select and click happen at start and the tool stops immediately, so no
      /// mouse tracking follows.
      /// </summary>
      public override void Start()
      {
         this.DoSelect(this.LastInput);
         this.DoClick(this.LastInput);
         this.StopTool();
      }

      public override void DoSelect(CRoomGridInputEventArgs evt)
      {
         this.GridControl.OnSelectionStarting();

         // Clearing Changed before the base selection means the flag afterwards reflects only this
         // select, which DoMouseUp then reports and resets.
         this.GridView.Selection.Changed = false;
         base.DoSelect(evt);

         if (this.CurrentObject != null)
         {
            this.GridView.SetFocus(this.CurrentObject);
            this.Grid.Invalidate();
         }

         this.GridControl.OnSelectionFinished();
      }

      public override void DoMouseUp()
      {
         base.DoMouseUp();

         if (this.GridView.Selection.Changed)
         {
            this.GridControl.OnSelectionActionCompleted();
            this.GridView.Selection.Changed = false;
         }
      }

      #endregion
   }
}
