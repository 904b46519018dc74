/*
 * Implements an abstract, scrollable grid of items as a WinForms control. Subclasses supply only
 * DrawItem; the base class handles layout, hit testing, highlighting and selection. Items flow row
 * by row when Orientation is Vertical and column by column when it is Horizontal, and only the
 * axis that grows can show a scroll bar. ScrollPosition holds a pixel offset, while the scroll
 * bars work in whole rows or columns; UpdateScrollBars and the Scroll handlers convert between the
 * two using the stride ItemSize plus ItemSpacing. Most setters that affect layout end in Refresh,
 * which resets unused scroll axes, lays out the bars again and repaints, while index changes only
 * invalidate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;

namespace Node.Draw
{
	[ToolboxItem(false)]
	abstract internal class CDrawPaletteBase : Control
	{
		// Fields
		private List<object> myItems;

		/// <summary>
		/// A value of -1 means nothing is selected; the SelectedIndex setter turns any out-of-range
		/// value into -1.
		/// </summary>
		private int mySelectedIndex;
		private int myHighlightedIndex;
		/// <summary>
		/// Pixel size of one item cell; the ItemSize setter rejects a width or height below 1.
		/// </summary>
		private Size myItemSize;
		/// <summary>
		/// Gap between cells, also used as the margin before the first row and the first column.
		/// </summary>
		private Size myItemSpacing;
		private Border3DStyle myHighlightedItemBorder;
		private Border3DStyle mySelectedItemBorder;
		private Orientation myOrientation;

		private CViewScrollBarVisibility myScrollBarVisibility;
		
		private VScrollBar myVerticalScrollBar;
		private HScrollBar myHorizontalScrollBar;

		/// <summary>
		/// Pixel offset that GetItemRectangle subtracts from every item position and
		/// GetIndexAtPoint adds back.
		/// </summary>
		private Point myScrollPosition;
		
		/// <summary>
		/// When set, OnResize snaps the control's height (Vertical) or width (Horizontal) to a
		/// whole number of cells.
		/// </summary>
		private bool myIntegralSize;
		private ToolTip myToolTip;

		protected abstract void DrawItem(DrawItemEventArgs e);
		
		// Events
		public event EventHandler ItemSelected;
		public event EventHandler ItemHighlighted;
		
		// Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelectedIndex
		{
			get { return mySelectedIndex; }
			set
			{
				int current = mySelectedIndex;
				if (current != value)
				{
					// Out-of-range values, including any value at all when Items is empty, clear
					// the selection instead of throwing.
					if (value >= 0 && value < Items.Count)
					{
						mySelectedIndex = value;
					}
					else
					{
						mySelectedIndex = -1;
					}
					OnSelectedIndexChanged(EventArgs.Empty);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int HighlightedIndex
		{
			get { return myHighlightedIndex; }
			set
			{
				int current = myHighlightedIndex;
				if (current != value)
				{
					if (value >= 0 && value < Items.Count)
					{
						myHighlightedIndex = value;
					}
					else
					{
						myHighlightedIndex = -1;
					}
					OnHighlightedIndexChanged(EventArgs.Empty);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object HighlightedItem
		{
			get
			{
				if (myHighlightedIndex >= 0 && myHighlightedIndex < Items.Count)
				{
					return Items[myHighlightedIndex];
				}
				return null;
			}
			set
			{
				// This compares by reference, unlike SelectedItem, which uses Equals.
				object current = this.HighlightedItem;
				if (current != value)
				{
					if (this.Items != null && value != null)
					{
						// IndexOf yields -1 for an object that is not in the list, which clears
						// the highlight.
						myHighlightedIndex = Items.IndexOf(value);
					}
					else
					{
						myHighlightedIndex = -1;
					}
					OnHighlightedItemChanged(EventArgs.Empty);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object SelectedItem
		{
			get
			{
				if (mySelectedIndex >= 0 && mySelectedIndex < Items.Count)
				{
					return Items[mySelectedIndex];
				}
				return null;
			}
			set
			{
				object current = this.SelectedItem;
				// Because this uses Equals, an equal but distinct object counts as no change;
				// assigning null when nothing is selected also does nothing.
				if ((current == null && value != null) || (current != null && !current.Equals(value)))
				{
					if (this.Items != null && value != null)
					{
						mySelectedIndex = Items.IndexOf(value);
					}
					else
					{
						mySelectedIndex = -1;
					}
					OnSelectedItemChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Behavior")]
		public bool IntegralSize
		{
			get { return myIntegralSize; }
			set
			{
				bool current = myIntegralSize;
				if (current != value)
				{
					myIntegralSize = value;
					OnIntegralSizeChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Behavior")]
		public Size ItemSize
		{
			get { return myItemSize; }
			set
			{
				Size current = myItemSize;
				if (current != value)
				{
					// The check runs only when the value differs, so a throw leaves the old size
					// in place.
					if (value.Width <= 0 || value.Height <= 0)
					{
						throw new Exception("The ItemSize must have a height and width of at least 1");
					}
					myItemSize = value;
					OnItemSizeChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Behavior")]
		public Size ItemSpacing
		{
			get { return myItemSpacing; }
			set
			{
				Size current = myItemSpacing;
				if (current != value)
				{
					myItemSpacing = value;
					OnItemSpacingChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Behavior")]
		public Orientation Orientation
		{
			get { return myOrientation; }
			set
			{
				Orientation current = Orientation;
				if (current != value)
				{
					myOrientation = value;
					OnOrientationChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Behavior")]
		public CViewScrollBarVisibility ScrollBarVisibility
		{
			get { return myScrollBarVisibility; }
			set
			{
				CViewScrollBarVisibility current = myScrollBarVisibility;
				if (current != value)
				{
					myScrollBarVisibility = value;
					OnScrollBarVisibilityChanged(EventArgs.Empty);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point ScrollPosition
		{
			get { return myScrollPosition; }
			set
			{
				Point current = myScrollPosition;
				if (current != value)
				{
					myScrollPosition = value;
					OnScrollPositionChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The value is only stored here; changing either border style does not trigger a repaint.
		/// </summary>
		public Border3DStyle HighlightedItemBorder
		{
			get { return myHighlightedItemBorder; }
			set
			{
				Border3DStyle current = myHighlightedItemBorder;
				if (current != value)
				{
					myHighlightedItemBorder = value;
				}
			}
		}
		
		public Border3DStyle SelectedItemBorder
		{
			get { return mySelectedItemBorder; }
			set
			{
				Border3DStyle current = mySelectedItemBorder;
				if (current != value)
				{
					mySelectedItemBorder = value;
				}
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IList Items
		{
			get { return myItems; }
			internal set
			{
				// Copies the elements into a new list, so later changes to the source collection
				// are not seen; the selected and highlighted indices are left as they were.
				myItems = new List<object>();
				foreach (object item in value)
				{
					myItems.Add(item);
				}
			}
		}

		public ToolTip ToolTip
		{
			get { return myToolTip; }
			set { myToolTip = value; }
		}
		
		// Methods
		public CDrawPaletteBase()
		{
			// Set up default value for this
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			// With Opaque and AllPaintingInWmPaint set, the background is never erased for the
			// control, so OnPaint clears it itself; ResizeRedraw repaints the whole area on every
			// resize.
			ResizeRedraw = true;

			// Set up default values of fields
			myItems = new List<object>();

			// The bars are child controls, and LayoutScrollBars positions, shows and hides them.
			myVerticalScrollBar = new VScrollBar();
			myHorizontalScrollBar = new HScrollBar();

			myVerticalScrollBar.Scroll += new ScrollEventHandler(myVerticalScrollBar_Scroll);
			myHorizontalScrollBar.Scroll += new ScrollEventHandler(myHorizontalScrollBar_Scroll);
			
			Controls.Add(myVerticalScrollBar);
			Controls.Add(myHorizontalScrollBar);

			// Set up default values
			this.HighlightedIndex = -1;
			// Together with the line above, this moves both index fields from their default of 0
			// to -1; the change handlers run but raise no event, because the index is negative.
			this.SelectedIndex = -1;
			// The ItemSize and ItemSpacing setters call Refresh when the value changes, so layout
			// already runs here; the explicit LayoutScrollBars call below repeats it once every
			// default is in place.
			this.ItemSize = new Size(20, 20);
			this.ItemSpacing = new Size(3,3);

			this.HighlightedItemBorder = Border3DStyle.Sunken;
			this.SelectedItemBorder = Border3DStyle.Sunken;

			this.ScrollBarVisibility = CViewScrollBarVisibility.IfNeeded;
			LayoutScrollBars(true);
			
			// Tooltip
			myToolTip = new ToolTip();
		}

		/// <summary>
		/// In Vertical orientation the row count is the item count divided by the visible columns,
		/// rounded up: 10 items in 3 columns gives 3 rows, and since 9 &lt; 10 it becomes 4. In
		/// Horizontal orientation it is simply the visible row count, because items fill each
		/// column top to bottom. Returns 0 when the control is too small to fit one cell across.
		/// </summary>
		public virtual int GetRows()
		{
			int visibleRows = GetVisibleRows();
			int visibleColumns = GetVisibleColumns();
			
			int totalItems = Items.Count;
			
			int rows;
			if (Orientation == Orientation.Vertical)
			{
				if (visibleColumns <= 0) return 0;
				int columns = visibleColumns;
				rows = totalItems / columns;
				if (columns * rows < totalItems)
				{
					rows++;
				}
			}
			else
			{
				if (visibleRows <= 0) return 0;
				rows = visibleRows;
			}
			return rows;
		}
		
		/// <summary>
		/// Mirrors GetRows with the axes swapped: Horizontal orientation computes the item count
		/// divided by the visible rows, rounded up, and Vertical returns the visible column count.
		/// </summary>
		public virtual int GetColumns()
		{
			int visibleColumns = GetVisibleColumns();
			int visibleRows = GetVisibleRows();

			int totalItems = Items.Count;

			int columns;
			if (Orientation == Orientation.Vertical)
			{
				if (visibleColumns <= 0) return 0;
				columns = visibleColumns;
			}
			else
			{
				if (visibleRows <= 0) return 0;
				int rows = visibleRows;
				columns = totalItems / rows;
				if (columns * rows < totalItems)
				{
					columns++;
				}
			}
			return columns;
		}

		/// <summary>
		/// Maps a client point to an item index, or returns -1. The point is shifted by the scroll
		/// position and by twice the spacing, then divided by the stride. With ItemSize 20, spacing
		/// 3 and no scroll, x = 30 gives (30 - 6) / 23 = 1 under truncating integer division.
		/// </summary>
		public virtual int GetIndexAtPoint(Point p)
		{
			// Find the row & column
			Size itemSpacing = this.ItemSpacing;
			Size itemSize = this.ItemSize;
			Point offset = new Point(itemSpacing);
			Point current = this.ScrollPosition;
			
			int columnIndex = (p.X + current.X - offset.X * 2)/(itemSize.Width + itemSpacing.Width);
			int rowIndex = (p.Y + current.Y - offset.Y*2)/(itemSize.Height + itemSpacing.Height);

			int rows = GetRows();
			int columns = GetColumns();

			int skip;
			if (Orientation == Orientation.Vertical)
			{
				// A point past the last column in the flowing layout is pulled back onto the last
				// column.
				if (columnIndex >= columns)
				{
					columnIndex = columns - 1;
				}
				// Row-major order, matching GetItemRectangle; the Horizontal branch below is
				// column-major.
				skip = rowIndex*columns + columnIndex; 
			}
			else
			{
				if (rowIndex >= rows)
				{
					rowIndex = rows - 1;
				}
				skip = columnIndex*rows + rowIndex; 
			}

			// Catches points below the last row, in the empty cells of a partial last row, and
			// negative results.
			if (skip < 0 || skip >= Items.Count) return -1;
			return skip;
		}

		public override void Refresh()
		{
			// Writes the field directly, because assigning ScrollPosition would call
			// OnScrollPositionChanged, which calls Refresh again.
			if (!GetVerticalScrollBarVisibility()) myScrollPosition.Y = 0;
			if (!GetHorizontalScrollBarVisibility()) myScrollPosition.X = 0;
			LayoutScrollBars(true);
			base.Refresh();
		}
		
		/// <summary>
		/// Places the bar for the active axis along the right or bottom edge and sets its range.
		/// With 10 rows and 4 visible, Maximum becomes 9 and LargeChange 4, so a WinForms bar can
		/// reach a value of 9 - 4 + 1 = 6, whose top row 6 shows rows 6 to 9. When everything fits,
		/// the bar is disabled with a zero range. When update is true, the bar's value is then
		/// synced from ScrollPosition.
		/// </summary>
		protected virtual void LayoutScrollBars(bool update)
		{
			bool verticalScrollBarVisibility = GetVerticalScrollBarVisibility();
			if (verticalScrollBarVisibility)
			{
				myVerticalScrollBar.Location = new Point(this.Width - SystemInformation.VerticalScrollBarWidth, 0);
				myVerticalScrollBar.Size = new Size(SystemInformation.VerticalScrollBarWidth, this.Height);

				int rows = GetRows();
				int visibleRows = GetVisibleRows();

				int minimum;
				int maximum;
				int largeChange;
				
				if (rows <= 0 || visibleRows <= 0 || visibleRows >= rows)
				{
					minimum = 0;
					maximum = 0;
					largeChange = 0;
					myVerticalScrollBar.Enabled = false;
				}
				else
				{
					myVerticalScrollBar.Enabled = true;
					
					minimum = 0;
					maximum = rows;
					largeChange = visibleRows;
					
					maximum--;
				}

				myVerticalScrollBar.Minimum = minimum;
				myVerticalScrollBar.Maximum = maximum;
				// SmallChange equals LargeChange, so an arrow click also moves a full page.
				myVerticalScrollBar.SmallChange = largeChange;
				myVerticalScrollBar.LargeChange = largeChange;
			}

			bool horizontalScrollBarVisibility = GetHorizontalScrollBarVisibility();
			if (horizontalScrollBarVisibility)
			{
				myHorizontalScrollBar.Location = new Point(0, this.Height - SystemInformation.HorizontalScrollBarHeight);
				myHorizontalScrollBar.Size = new Size(this.Width, SystemInformation.HorizontalScrollBarHeight);

				int columns = GetColumns();
				int visibleColumns = GetVisibleColumns();
				
				int minimum;
				int maximum;
				int largeChange;

				if (columns <= 0 || visibleColumns <= 0 || visibleColumns >= columns)
				{
					minimum = 0;
					maximum = 0;
					largeChange = 0;
					myHorizontalScrollBar.Enabled = false;
				}
				else
				{
					myHorizontalScrollBar.Enabled = true;

					minimum = 0;
					maximum = columns;
					largeChange = visibleColumns;
					
					maximum--;
				}

				myHorizontalScrollBar.Minimum = minimum;
				myHorizontalScrollBar.Maximum = maximum;
				myHorizontalScrollBar.SmallChange = largeChange;
				myHorizontalScrollBar.LargeChange = largeChange;
			}

			// Assigned after the layout step, so a bar that is no longer needed gets hidden.
			myVerticalScrollBar.Visible = verticalScrollBarVisibility;
			myHorizontalScrollBar.Visible = horizontalScrollBarVisibility;

			if (update)
			{
				UpdateScrollBars();
			}
		}
		
		/// <summary>
		/// Converts ScrollPosition into a row or column index for the active axis and pushes it
		/// into the bar. If the index exceeds Maximum, for example after the control grew or items
		/// were removed, it is clamped and the ScrollPosition field is rewritten to that row's
		/// pixel offset. This keeps the Value assignment within the bar's range, which WinForms
		/// enforces by throwing.
		/// </summary>
		protected virtual void UpdateScrollBars()
		{
			if (Orientation == Orientation.Vertical)
			{
				bool visibility = GetVerticalScrollBarVisibility();
				if (visibility)
				{
					int value = GetVerticalScrollBarValue();
					if (value > myVerticalScrollBar.Maximum)
					{
						value = myVerticalScrollBar.Maximum;
						myScrollPosition.Y = value * (ItemSize.Height + ItemSpacing.Height);
					}
					myVerticalScrollBar.Value = value;
				}
			}
			else
			{
				bool visibility = GetHorizontalScrollBarVisibility();
				if (visibility)
				{
					int value = GetHorizontalScrollBarValue();
					if (value > myHorizontalScrollBar.Maximum)
					{
						value = myHorizontalScrollBar.Maximum;
						myScrollPosition.X = value * (ItemSize.Width + ItemSpacing.Width);
					}
					myHorizontalScrollBar.Value = value;
				}
			}
		}

		/// <summary>
		/// Whole rows scrolled: 50 px with a stride of 23 gives 2, and the remainder is dropped.
		/// </summary>
		protected virtual int GetVerticalScrollBarValue()
		{
			Point scrollPosition = this.ScrollPosition;
			Size itemSpacing = this.ItemSpacing;
			Size itemSize = this.ItemSize;

			int value = scrollPosition.Y / (itemSize.Height + itemSpacing.Height);

			return value;
		}

		protected virtual int GetHorizontalScrollBarValue()
		{
			Point scrollPosition = this.ScrollPosition;
			Size itemSpacing = this.ItemSpacing;
			Size itemSize = this.ItemSize;

			int value = scrollPosition.X/(itemSize.Width + itemSpacing.Width);

			return value;
		}

		/// <summary>
		/// Only the axis that grows can show a bar: the vertical bar in Vertical orientation, the
		/// horizontal bar in Horizontal. Show forces the bar even when everything fits.
		/// </summary>
		protected virtual bool GetVerticalScrollBarVisibility()
		{
			return (Orientation == Orientation.Vertical) &&
				(ScrollBarVisibility == CViewScrollBarVisibility.Show ||
				(ScrollBarVisibility == CViewScrollBarVisibility.IfNeeded && VerticalScrollBarNeeded()));
		}

		protected virtual bool GetHorizontalScrollBarVisibility()
		{
			return (Orientation == Orientation.Horizontal) &&
				(ScrollBarVisibility == CViewScrollBarVisibility.Show ||
				(ScrollBarVisibility == CViewScrollBarVisibility.IfNeeded && HorizontalScrollBarNeeded()));
		}

		/// <summary>
		/// Decides overflow from the full client size without subtracting any scroll bar, so it
		/// does not call back into GetVisibleRows or GetVisibleColumns, which depend on the
		/// visibility checks. Columns use Floor and rows use Round: a height of 100 with spacing 3
		/// and size 20 gives (100 - 3) / 23 ≈ 4.2, so 4 rows.
		/// </summary>
		protected virtual bool HorizontalScrollBarNeeded()
		{
			Size spacing = this.ItemSpacing;
			Size imageSize = this.ItemSize;
			
			Point offset = new Point(spacing);
			int columns = (int)(Math.Floor((float)(this.Width - offset.X) / (imageSize.Width + spacing.Width)));
			int rows = (int)(Math.Round((float)(this.Height - offset.Y) /  (imageSize.Height + spacing.Height)));

			int totalItems = Items.Count;
			
			if (Orientation == Orientation.Horizontal)
			{
				int maxColumns;
				if (rows <= 0) maxColumns = 0;
				else maxColumns = totalItems / rows;
				if (maxColumns * rows < totalItems)
				{
					maxColumns++;
				}
				if (columns < maxColumns)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Vertical counterpart: 10 items in 3 full columns need 4 rows, so a control 4 rows high
		/// shows no bar while one 3 rows high does.
		/// </summary>
		protected virtual bool VerticalScrollBarNeeded()
		{
			Size spacing = this.ItemSpacing;
			Size imageSize = this.ItemSize;

			Point offset = new Point(spacing);
			int columns = (int)(Math.Floor((float)(this.Width - offset.X) / (imageSize.Width + spacing.Width)));
			int rows = (int)(Math.Round((float)(this.Height - offset.Y)/(imageSize.Height + spacing.Height)));

			int totalItems = Items.Count;
			
			if (Orientation == Orientation.Vertical)
			{
				int maxRows;
				if (columns <= 0) maxRows = 0;
				else maxRows = totalItems / columns;
				if (columns * maxRows < totalItems)
				{
					maxRows++;
				}
				if (rows < maxRows)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns an item's cell in client coordinates, after the scroll offset. Index 7 with 3
		/// columns in Vertical orientation lands in row 2, column 1; with size 20 and spacing 3 its
		/// corner is (3 + 23, 3 + 46) = (26, 49) before scrolling. Throws for indexes outside
		/// Items.
		/// </summary>
		protected virtual Rectangle GetItemRectangle(int index)
		{
			if (index < 0 || index >= this.Items.Count )
			{
				throw new IndexOutOfRangeException();
			}

			int rows = GetRows();
			int columns = GetColumns();
			
			Point scrollPosition = this.ScrollPosition;
			Size itemSpacing = this.ItemSpacing;
			Size imageSize = this.ItemSize;

			Point offset = new Point(itemSpacing);

			int row, column;
			if (Orientation == Orientation.Vertical)
			{
				if (columns <= 0) row = 0;
				else row = index/columns;
				column = index - row * columns;
			}
			else
			{
				if (rows <= 0) column = 0;
				else column = index/rows;
				row = index - column * rows;
			}

			Point p = new Point(offset.X + column*(imageSize.Width + itemSpacing.Width),
				offset.Y + row*(imageSize.Height + itemSpacing.Height));

			return new Rectangle(new Point(p.X - scrollPosition.X, p.Y - scrollPosition.Y),imageSize);
		}

		/// <summary>
		/// Rows that fit vertically, after removing the horizontal bar's height when it shows.
		/// Round counts a row that is more than half visible, whereas GetVisibleColumns uses Floor
		/// and so counts only fully visible columns.
		/// </summary>
		protected virtual int GetVisibleRows()
		{
			Size spacing = this.ItemSpacing;
			Size itemSize = this.ItemSize;

			Point offset = new Point(spacing);

			Size scroll = new Size(0,0);
			bool horizontalScrollBarVisibility = GetHorizontalScrollBarVisibility();
			if (horizontalScrollBarVisibility)
			{
				scroll = new Size(this.Width, SystemInformation.HorizontalScrollBarHeight);
			}
			return (int)(Math.Round((float)(this.Height - scroll.Height - offset.Y) /  (itemSize.Height + spacing.Height)));
		}
		
		protected virtual int GetVisibleColumns()
		{
			Size spacing = this.ItemSpacing;
			Size itemSize = this.ItemSize;

			Point offset = new Point(spacing);

			Size scroll = new Size(0,0);
			bool verticalScrollBarVisibility = GetVerticalScrollBarVisibility();
			if (verticalScrollBarVisibility)
			{
				scroll = new Size(SystemInformation.VerticalScrollBarWidth, this.Height);
			}
			return (int)(Math.Floor((float)(this.Width - scroll.Width - offset.X) / (itemSize.Width + spacing.Width)));
		}
		
		#region onevents
		
		/// <summary>
		/// Selected drawing wins over highlighted drawing when one item is both. A disabled control
		/// paints only the background.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Needed because the Opaque style skips the background erase.
			e.Graphics.Clear(this.BackColor);
			
			if (this.Enabled)
			{
				int i;
				for (i = 0; i < Items.Count; i++)
				{
					Rectangle itemRectangle = GetItemRectangle(i);
					
					if (i == SelectedIndex)
					{
						DrawSelectedItem(new DrawItemEventArgs(e.Graphics,
							this.Font, itemRectangle, i, DrawItemState.Selected));
					}
					else if (i == HighlightedIndex)
					{
						DrawHighlightedItem(new DrawItemEventArgs(e.Graphics,
							this.Font, itemRectangle, i, DrawItemState.HotLight));
					}
					else
					{
						DrawItem(new DrawItemEventArgs(e.Graphics,
							this.Font, itemRectangle, i, DrawItemState.None));
					}
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Hovering over empty space yields -1, which clears the highlight.
			this.HighlightedIndex = GetIndexAtPoint(new Point(e.X, e.Y));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.HighlightedIndex = -1;
		}

		/// <summary>
		/// Adds no scrolling of its own; the wheel does only what the base Control does.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// The click carries no coordinates, so the current cursor position is converted to
			// client space; clicking empty space clears the selection.
			this.SelectedIndex = GetIndexAtPoint(PointToClient(Control.MousePosition));
			this.HighlightedIndex = -1;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			this.SelectedIndex = GetIndexAtPoint(PointToClient(Control.MousePosition));
			this.HighlightedIndex = -1;
		}

		/// <summary>
		/// With IntegralSize set, trims the height (Vertical) or width (Horizontal) to the offset
		/// plus whole cells, so no partial row or column shows. The orientation's own bar never
		/// reduces that axis, so the nested resize from this assignment computes the same size and
		/// stops there.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.IntegralSize)
			{
				Size spacing = this.ItemSpacing;
				Size itemSize = this.ItemSize;
			
				Point offset = new Point(spacing);
				
				if (Orientation == Orientation.Vertical)
				{
					int visibleRows = GetVisibleRows();
					if (visibleRows > 0)
					{
						this.Height = offset.Y + visibleRows * (itemSize.Height + spacing.Height);
					}
				}
				else
				{
					int visibleColumns = GetVisibleColumns();
					if (visibleColumns > 0)
					{
						this.Width = offset.X + visibleColumns * (itemSize.Width + spacing.Width);
					}
				}
			}
			// Refresh also redoes the scroll bar layout, which a plain repaint from ResizeRedraw
			// would not.
			Refresh();
		}

		/// <summary>
		/// Every change that affects layout goes through Refresh, so the scroll bars and scroll
		/// position are checked again before repainting.
		/// </summary>
		protected virtual void OnIntegralSizeChanged(EventArgs e)
		{
			Refresh();
		}

		protected virtual void OnItemSpacingChanged(EventArgs e)
		{
			Refresh();
		}

		protected virtual void OnItemSizeChanged(EventArgs e)
		{
			Refresh();
		}
		
		protected virtual void OnScrollPositionChanged(EventArgs e)
		{
			Refresh();
		}
		
		protected virtual void OnScrollBarVisibilityChanged(EventArgs e)
		{
			Refresh();
		}

		protected virtual void OnOrientationChanged(EventArgs e)
		{
			Refresh();
		}
		
		/// <summary>
		/// The event fires only for a valid index, so listeners are not told when the highlight
		/// clears; Invalidate repaints without laying out again.
		/// </summary>
		protected virtual void OnHighlightedIndexChanged(EventArgs e)
		{
			if (HighlightedIndex >= 0)
			{
				if (ItemHighlighted != null)
				{
					ItemHighlighted(this, e);
				}
			}
			Invalidate();
		}

		/// <summary>
		/// Shares the ItemHighlighted event with index changes, so listeners cannot tell which
		/// property was set.
		/// </summary>
		protected virtual void OnHighlightedItemChanged(EventArgs e)
		{
			if (HighlightedIndex >= 0)
			{
				if (ItemHighlighted != null)
				{
					ItemHighlighted(this, e);
				}
			}
			Invalidate();

		}

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndex >= 0)
			{
				if (ItemSelected != null)
				{
					ItemSelected(this, e);
				}
			}
			Invalidate();
		}

		protected virtual void OnSelectedItemChanged(EventArgs e)
		{
			if (SelectedIndex >= 0)
			{
				if (ItemSelected != null)
				{
					ItemSelected(this, e);
				}
			}
			Invalidate();
		}

		/// <summary>
		/// Highlighted and selected drawing both fall back to DrawItem; the DrawItemEventArgs state
		/// (HotLight or Selected) lets a subclass tell them apart without overriding these methods.
		/// </summary>
		protected virtual void DrawHighlightedItem(DrawItemEventArgs e)
		{
			DrawItem(e);
		}

		protected virtual void DrawSelectedItem(DrawItemEventArgs e)
		{
			DrawItem(e);
		}

		/// <summary>
		/// Converts the bar's row index into pixels and assigns ScrollPosition, which triggers
		/// Refresh; the horizontal offset is reset to 0, since only one axis scrolls at a time.
		/// </summary>
		private void myVerticalScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			Size spacing = this.ItemSpacing;
			Size itemSize = this.ItemSize;
		
			int newValue = e.NewValue;
			int currentValue = 0;

			ScrollPosition = new Point(currentValue*(itemSize.Width + spacing.Width),
				newValue*(itemSize.Height + spacing.Height));
		}

		private void myHorizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			Size spacing = this.ItemSpacing;
			Size itemSize = this.ItemSize;

			int newValue = e.NewValue;
			int currentValue = 0;

			ScrollPosition = new Point(newValue*(itemSize.Width + spacing.Width),
				currentValue*(itemSize.Height + spacing.Height));
		}

		#endregion
		#region helper functions
		/// <summary>
		/// Linear search that compares using each element's Equals.
		/// </summary>
		private static bool ArrayContains<T>(List<T> testArr, object testObj)
		{
			foreach (T obj in testArr)
			{
				if (obj.Equals(testObj))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns null if enumType is not an enum; otherwise returns every value in the order
		/// Enum.GetValues gives. Values equal to an entry of skipValues are left out, and a null
		/// skipValues keeps them all.
		/// </summary>
		internal static List<T> EnumToList<T>(Type enumType, List<T> skipValues)
		{
			if (!enumType.IsEnum)
			{
				return null;
			}
			
			List<T> list = new List<T>();
			
			Array array = Enum.GetValues(enumType);
			for (int i = 0; i < array.Length; i++)
			{
				// Enum.ToObject produces a boxed value of the enum type, so the cast succeeds only
				// when T is that enum or object.
				T o = (T)Enum.ToObject(enumType, array.GetValue(i));
				
				if (skipValues == null)
				{
					list.Add(o);
				}
				else
				{
					if (!ArrayContains(skipValues, o))
					{
						list.Add(o);
					}
				}
			}
			
			return list;
		}
		#endregion
	}
}
