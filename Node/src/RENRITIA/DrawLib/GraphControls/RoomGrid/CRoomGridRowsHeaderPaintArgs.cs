/*
 * Bundles what a row-header paint handler needs: grid view, Graphics, bounds, row index, style and
 * extended graphics, all set by the constructor. ViewInfo and GdiManager are read through the grid
 * view on each access rather than stored.
 */
using RENRITIA.DrawLib.lbnGraphic;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomGridRowsHeaderPaintArgs
	{
		/// <summary>
		/// The grid view, Graphics and bounds are public fields, so they can be reassigned after
		/// construction, unlike the private style, row index and extended graphics.
		/// </summary>
		public CRoomGridView m_GridView;
		public System.Drawing.Graphics m_Graphics;
		private RENRITIA.DrawLib.lbnGraphic.Style m_DrawingStyle;
		public System.Drawing.Rectangle m_Bounds = System.Drawing.Rectangle.Empty;
		private int m_RowIndex = -1;
		private RENRITIA.DrawLib.lbnGraphic.ExtendedGraphics m_ExtendedGraphics = null;
		public bool IsFocusRow
		{
			get
			{
				// This is evaluated on each read against the grid view's current focus row, so a
				// row index of -1 matches only if FocusRowIndex is also -1.
				return this.m_GridView.FocusRowIndex == this.m_RowIndex;
			}
		}
		public RENRITIA.DrawLib.lbnGraphic.ExtendedGraphics ExtendedGraphics
		{
			get
			{
				return this.m_ExtendedGraphics;
			}
		}
		public RENRITIA.DrawLib.lbnGraphic.Style DrawingStyle
		{
			get
			{
				return this.m_DrawingStyle;
			}
		}
		public System.Drawing.Rectangle Bounds
		{
			get
			{
				return this.m_Bounds;
			}
		}
		public CRoomGridView GridView
		{
			get
			{
				return this.m_GridView;
			}
		}
		public CRoomViewInfo ViewInfo
		{
			get
			{
				return this.m_GridView.ViewInfo;
			}
		}
		public RENRITIA.DrawLib.lbnGraphic.GdiManager GdiManager
		{
			get
			{
				return this.m_GridView.GdiManager;
			}
		}
		public System.Drawing.Graphics Graphics
		{
			get
			{
				return this.m_Graphics;
			}
		}
		public int RowIndex
		{
			get
			{
				return this.m_RowIndex;
			}
		}
		public CRoomGridRowsHeaderPaintArgs(CRoomGridView oGridView, System.Drawing.Graphics g, System.Drawing.Rectangle rcBounds, int nRowIndex, RENRITIA.DrawLib.lbnGraphic.Style oDrawingStyle, RENRITIA.DrawLib.lbnGraphic.ExtendedGraphics oExtendedGraphics)
		{
			this.m_GridView = oGridView;
			this.m_Graphics = g;
			this.m_Bounds = rcBounds;
			this.m_RowIndex = nRowIndex;
			this.m_DrawingStyle = oDrawingStyle;
			this.m_ExtendedGraphics = oExtendedGraphics;
		}
	}
}
