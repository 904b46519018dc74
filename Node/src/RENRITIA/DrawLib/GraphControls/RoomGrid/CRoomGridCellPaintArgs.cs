/*
 * Bundles what is needed to paint one room grid cell: the target Graphics, cell bounds, row and
 * column, the cell and its view. Constructor values stay fixed, while selection state, selection
 * style and Handled can be set while painting. Style, view info, GDI manager and focus are read
 * from the cell and view on each access.
 */
using System.Drawing;
using RENRITIA.DrawLib.lbnGraphic;




namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomGridCellPaintArgs
	{
		private CRoomGridView m_GridView;
		private CRoomGridCell m_GridCell;
		public System.Drawing.Graphics m_Graphics;
		private Rectangle m_Bounds = Rectangle.Empty;
		/// <summary>
		/// Row and column start at -1, but the only constructor always overwrites them.
		/// </summary>
		private int m_RowIndex = -1;
		private int m_ColumnIndex = -1;
		private ExtendedGraphics m_ExtendedGraphics = null;
		private bool m_IsSelected = false;
		private Style m_SelectionStyle = null;
		public bool Handled = false;

		public CRoomGridCellPaintArgs(
			CRoomGridView oGridView, 
			Graphics g,
			Rectangle rcBounds, 
			int nRowIndex, 
			int nColumnIndex, 
			CRoomGridCell oGridCell,
			ExtendedGraphics oExtendedGraphics
			)
		{
			m_GridView = oGridView;			
			m_GridCell = oGridCell;
			m_Graphics = g;			
			m_Bounds = rcBounds;
			m_RowIndex = nRowIndex;
			m_ColumnIndex = nColumnIndex;
			m_ExtendedGraphics = oExtendedGraphics;
		}

		public CRoomGridCell GridCell
		{
			get { return m_GridCell; }
		}

		public bool IsSelected
		{
			get { return m_IsSelected; }
			set { m_IsSelected = value; }
		}

		public Style SelectionStyle
		{
			get { return m_SelectionStyle; }
			set { m_SelectionStyle = value; }
		}

		public ExtendedGraphics ExtendedGraphics
		{
			get { return m_ExtendedGraphics; }
		}

		public Style DrawingStyle
		{
			// Reads the cell's style on every access, so a null cell passed to the constructor
			// fails here.
			get { return m_GridCell.Style; }
		}

		public Rectangle Bounds
		{
			get { return m_Bounds; }
		}

		public CRoomGridView GridView
		{
			get { return m_GridView; }
		}

		public CRoomViewInfo ViewInfo
		{
			get{ return m_GridView.ViewInfo; }
		}

		public GdiManager GdiManager
		{
			get { return m_GridView.GdiManager; }
		}

		public Graphics Graphics
		{
			get{ return m_Graphics; }
		}

		public int RowIndex
		{
			get{ return m_RowIndex; }
		}

		public int ColumnIndex
		{
			get{ return m_ColumnIndex; }
		}

		public bool IsFocusCell
		{
			// Asks the view on each read, so the result follows the view's current focus rather
			// than a snapshot.
			get{ return m_GridView.IsFocus(m_RowIndex, m_ColumnIndex); }
		}		
	}


}
