/*
 * Bundles what a paint handler for the left-top area needs: grid view, Graphics, bounds, style and
 * extended graphics, all set by the constructor, with no row or column index. ViewInfo and
 * GdiManager are read through the grid view on each access.
 */
using RENRITIA.DrawLib.lbnGraphic;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomGridLeftTopAreaPaintArgs
	{
		/// <summary>
		/// The grid view, Graphics and bounds are public fields and can be replaced after
		/// construction; the style and extended graphics cannot.
		/// </summary>
		public CRoomGridView m_GridView;
		public System.Drawing.Graphics m_Graphics;
		private RENRITIA.DrawLib.lbnGraphic.Style m_DrawingStyle;
		public System.Drawing.Rectangle m_Bounds = System.Drawing.Rectangle.Empty;
		private RENRITIA.DrawLib.lbnGraphic.ExtendedGraphics m_ExtendedGraphics = null;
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
			// Needs a non-null grid view, because it dereferences the view instead of returning a
			// stored value.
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
		public CRoomGridLeftTopAreaPaintArgs(CRoomGridView oGridView, System.Drawing.Graphics g, System.Drawing.Rectangle rcBounds, RENRITIA.DrawLib.lbnGraphic.Style oDrawingStyle, RENRITIA.DrawLib.lbnGraphic.ExtendedGraphics oExtendedGraphics)
		{
			this.m_GridView = oGridView;
			this.m_Graphics = g;
			this.m_Bounds = rcBounds;
			this.m_DrawingStyle = oDrawingStyle;
			this.m_ExtendedGraphics = oExtendedGraphics;
		}
	}
}
