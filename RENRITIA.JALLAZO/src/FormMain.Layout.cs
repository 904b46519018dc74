/*
 * Runs the designer's layout, appearance, icon and skin commands on the unit nodes selected in the
 * active design view. GetSelectedNodes gathers the selected CModuleNode objects in selection
 * order. Each layout command then moves or resizes nodes against a reference node: either the
 * first selected node, or the first one after sorting by an icon edge. Appearance commands read
 * the current toolbar editor values into each node's Appearance or Label and then refresh the
 * property grid. Icons are stored under string keys by LoadImage and read back by the
 * SetItemGlyph, SetPanelImage and SetGroupImage helpers, while the snap and skin settings go to
 * the active view first and then to every other open design tab.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using RENRITIA.JALLAZO.Properties;
using RENRITIA.Interfaces;
using RENRITIA.Upgrade.JALLAZO;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using log4net;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.Data;
using System.Collections.Generic;
using System.Xml.Linq;
using RENRITIA.DrawLib;
using Node;

namespace RENRITIA.JALLAZO
{
	public partial class FormMain : XtraForm, IDesigner
	{
		/**************************************************************************
		 * General operations
		 * ***********************************************************************/
		private void SnapToGrid()
		{
			// The setting is stored first because the per-view overload reads
			// AppSettings.SnapToGrid instead of taking the flag as a parameter.
			AppSettings.SnapToGrid = iSnapToGrid.Checked;
			SnapToGrid(this.ActiveDesignView);
			// Applies the same setting to every other open design tab; the active view is skipped
			// here because it was already handled above.
			foreach( XMdiTabPageDocument page in m_TabbedMdiManager.Documents){
				if ( page.Control != null && (page.Control is ControlDesign )){
					ControlDesign design = page.Control as ControlDesign;
					if( design != null && design.DesignView != null && design.DesignView != ActiveDesignView)
						SnapToGrid(design.DesignView);
				}
			}
		}
		/// <summary>
		/// Turns the global flag into one snap style and uses it for both dragging and resizing; a
		/// null view is ignored.
		/// </summary>
		private void SnapToGrid(ControlDesignView view)
		{   
			if (view != null)
			{
				Node.CViewSnapStyle style = AppSettings.SnapToGrid ? Node.CViewSnapStyle.GridSnap : Node.CViewSnapStyle.NoSnapToGrid;
				view.GridSnapDrag = style;
				view.GridSnapResize = style;
			}
		}

		/**************************************************************************
		 * Layout operations
		 * ***********************************************************************/
		private List<CModuleNode> GetSelectedNodes()
		{
			// Returns null when there is no active view, which is different from an empty list, so
			// callers test for both.
			if( ActiveDesignView==null ) return null;

			List<CModuleNode> nodes = new List<CModuleNode>();
			// An item is kept only if it is a UnitNode and also casts to CModuleNode; any other
			// UnitNode fails the as-cast and is dropped. The list keeps selection order, so
			// without a sort nodes[0] is the first selected node.
			foreach( Node.CObject node in ActiveDesignView.Selection){
				if( node is Node.UnitNode){
					CModuleNode unit = node as CModuleNode;
					if( unit != null)
						nodes.Add(unit);
				}
			}

			return nodes;
		}
		/// <summary>
		/// Comparison for List.Sort: orders by icon left edge and breaks ties with the node's
		/// overall Left. For example, icons both at 10 with Left 5 and 8 put the first node
		/// earlier; it returns 0 only when both values are equal.
		/// </summary>
		private static int CompareNodeLeft(Node.UnitNode node1, Node.UnitNode node2)
		{
			if( node1.IconLeft < node2.IconLeft) return -1;
			else if( node1.IconLeft > node2.IconLeft) return 1;
			else if( node1.Left < node2.Left) return -1;
			else if( node1.Left > node2.Left) return 1;
			return 0;
		}
		/// <summary>
		/// Same scheme as CompareNodeLeft, using the icon right edge and then the node's Right.
		/// </summary>
		private static int CompareNodeRight(Node.UnitNode node1, Node.UnitNode node2)
		{
			if( node1.IconRight < node2.IconRight) return -1;
			else if( node1.IconRight > node2.IconRight) return 1;
			else if( node1.Right < node2.Right) return -1;
			else if( node1.Right > node2.Right) return 1;
			return 0;
		}
		/// <summary>
		/// Same scheme, using the icon top edge and then the node's Top; PackLeft, PackRight,
		/// SpaceDown and SpaceVertical sort with it.
		/// </summary>
		private static int CompareNodeTop(Node.UnitNode node1, Node.UnitNode node2)
		{
			if( node1.IconTop < node2.IconTop) return -1;
			else if( node1.IconTop > node2.IconTop) return 1;
			else if( node1.Top < node2.Top) return -1;
			else if( node1.Top > node2.Top) return 1;
			return 0;
		}
		/// <summary>
		/// Same scheme, using the icon bottom edge and then the node's Bottom.
		/// </summary>
		private static int CompareNodeBottom(Node.UnitNode node1, Node.UnitNode node2)
		{
			if( node1.IconBottom < node2.IconBottom) return -1;
			else if( node1.IconBottom > node2.IconBottom) return 1;
			else if( node1.Bottom < node2.Bottom) return -1;
			else if( node1.Bottom > node2.Bottom) return 1;
			return 0;
		}
		/// <summary>
		/// Stacks the selection downward in top order under the topmost node, which stays put, and
		/// gives every node that node's icon left edge. For example, an anchor Bottom of 100 with
		/// heights 30 and 40 gives tops of 100 and 130.
		/// </summary>
		private void PackLeft()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			nodes.Sort(CompareNodeTop);

			float left = nodes[0].IconLeft;
			float low = nodes[0].Bottom;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconLeft = left;
				// Top, Bottom and Height belong to the whole node, not the icon, so the stack uses
				// full node extents while the alignment uses the icon edge.
				nodes[i].Top = low;
				low += nodes[i].Height;
			}
		}
		/// <summary>
		/// Same as PackLeft, but lines up the icon right edges.
		/// </summary>
		private void PackRight()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			nodes.Sort(CompareNodeTop);

			float right = nodes[0].IconRight;
			float low = nodes[0].Bottom;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconRight = right;
				nodes[i].Top = low;
				low += nodes[i].Height;
			}
		}
		/// <summary>
		/// Places the selection side by side in left order, starting at the leftmost node's Right,
		/// and gives all of them that node's icon top. For example, Right 200 with widths 50 and 60
		/// gives Lefts of 200 and 250.
		/// </summary>
		private void PackTop()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			nodes.Sort(CompareNodeLeft);

			float right = nodes[0].Right;
			float top = nodes[0].IconTop;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].Left = right;
				nodes[i].IconTop = top;
				right += nodes[i].Width;
			}
		}
		/// <summary>
		/// Same as PackTop, but lines up the icon bottom edges.
		/// </summary>
		private void PackBottom()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			nodes.Sort(CompareNodeLeft);

			float right = nodes[0].Right;
			float bottom = nodes[0].IconBottom;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].Left = right;
				nodes[i].IconBottom = bottom;
				right += nodes[i].Width;
			}
		}
		private void AlignLeft()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			// No sort here: the reference is the first node in selection order, and only the icons
			// of the other nodes move.
			float left = nodes[0].IconLeft;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconLeft = left;
			}
		}
		private void AlignRight()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			float right = nodes[0].IconRight;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconRight = right;
			}
		}
		private void AlignTop()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			float top = nodes[0].IconTop;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconTop = top;
			}
		}
		private void AlignBottom()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			float bottom = nodes[0].IconBottom;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconBottom = bottom;
			}
		}
		private void AlignHorzCenter()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			// Sets each icon's Left so that its center X matches the reference; a center of 100
			// with an icon width of 40 gives a Left of 80.
			float hCenter = nodes[0].Icon.Center.X;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].Icon.Left = hCenter -  nodes[i].Icon.Width/2;
			}
		}
		private void AlignVertMiddle()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			// Vertical counterpart of the line above: a center Y of 100 with an icon height of 40
			// gives a Top of 80.
			float vCenter = nodes[0].Icon.Center.Y;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].Icon.Top = vCenter - nodes[i].Icon.Height/2;
			}
		}
		private void SpaceAcross()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			// At least three nodes are needed because the two outer nodes stay fixed and only the
			// inner nodes move.
			if( nodes==null || nodes.Count<3) return;

			int count = nodes.Count;
			nodes.Sort(CompareNodeLeft);
			// Free space between the outer icons minus the widths of the inner icons. With the
			// first IconRight at 100, the last IconLeft at 300 and two inner widths of 40, gaps is
			// 120.
			float gaps = nodes[count-1].IconLeft - nodes[0].IconRight;
			for( int i=1; i<count - 1; i++){
				gaps -= nodes[i].IconWidth;
			}
			if( gaps >= 0){
				// In that example count is 4, so space is 40 and the inner lefts become 140 and
				// 220, leaving 40 before the last icon at 300.
				float space = gaps/(count - 1);
				float left = nodes[0].IconRight;
				for( int i=1; i<count - 1; i++){
					nodes[i].IconLeft = left + space;
					// Each inner icon is placed after the previous icon's new right edge, so this
					// relies on the sort above.
					left = nodes[i].IconRight;
				}
				
			}else{
				// A negative gap means the icons cannot fit edge to edge, so the centers are
				// spread evenly instead. Outer centers at 0 and 90 with count 4 give space 30 and
				// inner centers at 30 and 60.
				float space = (nodes[count-1].Icon.Center.X - nodes[0].Icon.Center.X)/(count-1);
				float left = nodes[0].Icon.Center.X;
				for( int i=1; i<count - 1; i++){
					nodes[i].IconLeft = left + i*space - nodes[i].IconWidth/2;
				}
			}
		}
		/// <summary>
		/// Vertical counterpart of SpaceAcross, sorting by top and spacing icon heights between the
		/// top and bottom outer nodes.
		/// </summary>
		private void SpaceDown()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<3) return;

			int count = nodes.Count;
			nodes.Sort(CompareNodeTop);
			float gaps = nodes[count-1].IconTop - nodes[0].IconBottom;
			for( int i=1; i<count - 1; i++){
				gaps -= nodes[i].IconHeight;
			}
			if( gaps >= 0){
				float space = gaps/(count - 1);
				float top = nodes[0].IconBottom;
				for( int i=1; i<count - 1; i++){
					nodes[i].IconTop = top + space;
					top = nodes[i].IconBottom;
				}
				
			}else{
				float space = (nodes[count-1].Icon.Center.Y - nodes[0].Icon.Center.Y)/(count-1);
				float top = nodes[0].Icon.Center.Y;
				for( int i=1; i<count - 1; i++){
					nodes[i].IconTop = top + i*space - nodes[i].IconHeight/2;
				}
			}
		}
		/// <summary>
		/// Like SpaceAcross, but the loops also run over the last node and center every node
		/// vertically on the first icon's center Y. The last node's horizontal position works out
		/// to where it already was, so its only real change is vertical.
		/// </summary>
		private void SpaceHorizontal()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<3) return;

			int count = nodes.Count;
			nodes.Sort(CompareNodeLeft);
			float gaps = nodes[count-1].IconLeft - nodes[0].IconRight;
			for( int i=1; i<count - 1; i++){
				gaps -= nodes[i].IconWidth;
			}
			
			// The vertical center is taken from the first node after the sort, so it comes from
			// the leftmost icon.
			float top = nodes[0].Icon.Center.Y;
			if( gaps >= 0){
				float space = gaps/(count - 1);
				float left = nodes[0].IconRight;
				for( int i=1; i<count; i++){
					nodes[i].IconLeft = left + space;
					nodes[i].Icon.Top = top -  nodes[i].Icon.Height/2;
					left = nodes[i].IconRight;
				}

			}else{
				float space = (nodes[count-1].Icon.Center.X - nodes[0].Icon.Center.X)/(count-1);
				float left = nodes[0].Icon.Center.X;
				for( int i=1; i<count; i++){
					nodes[i].IconLeft = left + i*space - nodes[i].IconWidth/2;
					nodes[i].Icon.Top = top -  nodes[i].Icon.Height/2;
				}
			}
		}
		/// <summary>
		/// Vertical counterpart of SpaceHorizontal: it spaces the nodes down the view and centers
		/// every icon horizontally on the topmost icon's center X.
		/// </summary>
		private void SpaceVertical()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<3) return;

			int count = nodes.Count;
			nodes.Sort(CompareNodeTop);
			float gaps = nodes[count-1].IconTop - nodes[0].IconBottom;
			for( int i=1; i<count - 1; i++){
				gaps -= nodes[i].IconHeight;
			}
			
			float left = nodes[0].Icon.Center.X;
			if( gaps >= 0){
				float space = gaps/(count - 1);
				float top = nodes[0].IconBottom;
				for( int i=1; i<count; i++){
					nodes[i].Icon.Left = left -  nodes[i].Icon.Width/2;
					nodes[i].IconTop = top + space;
					top = nodes[i].IconBottom;
				}
			}else{
				float space = (nodes[count-1].Icon.Center.Y - nodes[0].Icon.Center.Y)/(count-1);
				float top = nodes[0].Icon.Center.Y;
				for( int i=1; i<count; i++){
					nodes[i].Icon.Left = left -  nodes[i].Icon.Width/2;
					nodes[i].IconTop = top + i*space - nodes[i].IconHeight/2;
				}
			}
		}
		private void SameBoth()
		{
			// The icon width and height of the first selected node are copied to the others;
			// positions are not touched, so each icon keeps its Left and Top.
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			float width = nodes[0].IconWidth;
			float height = nodes[0].IconHeight;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconWidth = width;
				nodes[i].IconHeight = height;
			}
		}
		private void SameWidth()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			float width = nodes[0].IconWidth;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconWidth = width;
			}
		}
		private void SameHeight()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<2) return;

			float height = nodes[0].IconHeight;
			for( int i=1; i<nodes.Count; i++){
				nodes[i].IconHeight = height;
			}
		}
		/// <summary>
		/// Finds the bounding box of all selected icons and shifts every icon by the same offset,
		/// so the box center lands on the document extent center and the icons keep their relative
		/// positions. One node is enough.
		/// </summary>
		public void CenterBoth()
		{
			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			float left = nodes[0].IconLeft;
			float right = nodes[0].IconRight;
			float top = nodes[0].IconTop;
			float bottom = nodes[0].IconBottom;
			for( int i=1; i<nodes.Count; i++){
				if( nodes[i].IconLeft < left) left = nodes[i].IconLeft;
				if( nodes[i].IconRight > right) right = nodes[i].IconRight;
				if( nodes[i].IconTop < top) top = nodes[i].IconTop;
				if( nodes[i].IconBottom > bottom) bottom = nodes[i].IconBottom;
			}
			// Example: a box from 0 to 100 across and 0 to 50 down has its center at (50, 25);
			// with a document center of (400, 300) the offset is (350, 275).
			PointF gCenter = new PointF((left+right)/2, (top + bottom)/2);
			PointF dCenter = ActiveDesignView.DocExtentCenter;
			float deltaX = dCenter.X - gCenter.X;
			float deltaY = dCenter.Y - gCenter.Y;
			for( int i=0; i<nodes.Count; i++){
				// RectangleF is a value type, so a copy is edited and then assigned back to Bounds
				// to move the icon.
				RectangleF rect = nodes[i].Icon.Bounds;
				rect.X += deltaX;
				rect.Y += deltaY;
				nodes[i].Icon.Bounds = rect;
			}
		}
		private void CenterHorizontal()
		{
			// Does nothing while IsLoadingDesign is true.
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			float left = nodes[0].IconLeft;
			float right = nodes[0].IconRight;
			for( int i=1; i<nodes.Count; i++){
				if( nodes[i].IconLeft < left) left = nodes[i].IconLeft;
				if( nodes[i].IconRight > right) right = nodes[i].IconRight;
			}
			// Only the horizontal extent is used; vertical positions are left unchanged.
			float gCenter = (left+right)/2;
			float dCenter = ActiveDesignView.DocExtentCenter.X;

			float deltaX = dCenter - gCenter;
			for( int i=0; i<nodes.Count; i++){
				RectangleF rect = nodes[i].Icon.Bounds;
				rect.X += deltaX;
				nodes[i].Icon.Bounds = rect;
			}
		}
		private void CenterVertical()
		{
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			float top = nodes[0].IconTop;
			float bottom = nodes[0].IconBottom;
			for( int i=1; i<nodes.Count; i++){
				if( nodes[i].IconTop < top) top = nodes[i].IconTop;
				if( nodes[i].IconBottom > bottom) bottom = nodes[i].IconBottom;
			}
			// Only the vertical extent is used; horizontal positions are left unchanged.
			float vCenter = (top + bottom)/2;
			float dCenter = ActiveDesignView.DocExtentCenter.Y;
			float deltaY = dCenter - vCenter;
			for( int i=0; i<nodes.Count; i++){
				RectangleF rect = nodes[i].Icon.Bounds;
				rect.Y += deltaY;
				nodes[i].Icon.Bounds = rect;
			}
		}


		/**************************************************************************
		 * Appearance operations
		 * ***********************************************************************/
		private void ChangeFont()
		{
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			// The font size editor must hold a boxed float; that unboxing sits outside the try
			// block below.
			string name = (string)iFont.EditValue;
			float size = (float) iFontSize.EditValue;
			// Styles are combined as flags, so bold, italic and underline can all apply at once.
			FontStyle style = FontStyle.Regular;
			if( iBold.Checked) style |= FontStyle.Bold;
			if( iItalic.Checked) style |= FontStyle.Italic;
			if( iUnderline.Checked) style |= FontStyle.Underline;
			for( int i=0; i<nodes.Count; i++){
				// A null name or one that is blank after trimming leaves every node's font
				// unchanged, though the property grid is still refreshed.
				if( name != null){
					name = name.Trim();
					if( name.Length > 0)
					{
						// A failing Font constructor is caught for each node, so the remaining
						// nodes are still tried.
						try{
							nodes[i].Appearance.Font = new Font(name, size, style);
						}catch(Exception)
						{
						}
					}
				}
			}
			propertyGrid.Refresh();
		}
		/// <summary>
		/// Writes the same integer alignment to every selected node's Label, then refreshes the
		/// property grid so it shows the new value.
		/// </summary>
		private void ChangeTextAlignment(int alignment)
		{
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			for( int i=0; i<nodes.Count; i++){
				nodes[i].Label.Alignment = alignment;
			}
			propertyGrid.Refresh();
		}
		private void ChangeBackgroundColor()
		{
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			for( int i=0; i<nodes.Count; i++){
				// The editor value must be a boxed Color; it is read again for each node.
				nodes[i].Appearance.BackColor = (Color)iBackgroundColor.EditValue;
			}
			propertyGrid.Refresh();
		}
		private void ChangeForeColor()
		{
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			for( int i=0; i<nodes.Count; i++){
				// Same pattern as the background color, using the foreground color editor.
				nodes[i].Appearance.ForeColor = (Color)iForeColor.EditValue;
			}
			propertyGrid.Refresh();
		}
		private void ChangeTextColor()
		{
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			for( int i=0; i<nodes.Count; i++){
				// Same pattern, writing the text color editor value.
				nodes[i].Appearance.TextColor = (Color)iTextColor.EditValue;
			}
			propertyGrid.Refresh();
		}
		private void ChangeBorderColor()
		{
			if( IsLoadingDesign) return;

			List<CModuleNode> nodes = GetSelectedNodes();
			if( nodes==null || nodes.Count<1) return;

			for( int i=0; i<nodes.Count; i++){
				// Same pattern, writing the border color editor value.
				nodes[i].Appearance.BorderColor = (Color)iBorderColor.EditValue;
			}
			propertyGrid.Refresh();
		}
		
		private void LoadSkinIcons()
		{
			// Refills the icon table first, then runs ApplyIcons.
			LoadSkinIconsImage();
			ApplyIcons();
		}
		private void LoadSkinIconsImage()
		{
			// Clearing first means no keys from an earlier load remain.
			Icons.Clear();
			
			{
				// Toolbar command icons; each string key is what the Set helpers below look up.
				LoadImage("new", Resources._new);
				LoadImage("open", Resources.open);
				LoadImage("save", Resources.save);
				LoadImage("print", Resources.print);
				LoadImage("undo", Resources.undo);
				LoadImage("redo", Resources.redo);
				LoadImage("copy", Resources.copy);
				LoadImage("cut", Resources.cut);
				LoadImage("paste", Resources.paste);
				LoadImage("delete", Resources.delete);
				LoadImage("selectall", Resources.selectall);
				LoadImage("edittext", Resources.edittext);
				LoadImage("parameters", Resources.parameters);
				LoadImage("controldialog", Resources.controldialog);
				LoadImage("skins", Resources.skins);
			}

			{
				// Keys for the dock panel images.
				LoadImage("panel_library", Resources.panel_library);
				LoadImage("panel_devices", Resources.panel_devices);
				LoadImage("panel_network", Resources.panel_network);
				LoadImage("panel_property", Resources.panel_property);
				LoadImage("panel_output", Resources.panel_output);
				LoadImage("panel_overview", Resources.panel_overview);
				LoadImage("panel_powerusage", Resources.panel_powerusage);
			}

			{
				// Keys for the library category groups.
				LoadImage("category_inout", Resources.category_inout);
				LoadImage("category_mixers", Resources.category_mixers);
				LoadImage("category_equalizers", Resources.category_equalizers);
				LoadImage("category_filters", Resources.category_filters);
				LoadImage("category_crossovers", Resources.category_crossovers);
				LoadImage("category_dynamics", Resources.category_dynamics);
				LoadImage("category_routers", Resources.category_routers);
				LoadImage("category_delays", Resources.category_delays);
				LoadImage("category_controls", Resources.category_controls);
				LoadImage("category_meters", Resources.category_meters);
				LoadImage("category_generators", Resources.category_generators);
				LoadImage("category_speciality", Resources.category_speciality);
			}

			{
				LoadImage("startservice", Resources.startservice);
				LoadImage("stopservice", Resources.stopservice);
				LoadImage("compile", Resources.compile);
				LoadImage("download", Resources.download);
				LoadImage("editmode", Resources.editmode);
				LoadImage("runmode", Resources.runmode);
			}

			{
				LoadImage("option", Resources.option);
				LoadImage("ruler", Resources.ruler);
				LoadImage("gridon", Resources.gridon);
				LoadImage("snaptogrid", Resources.snaptogrid);
				LoadImage("zoom", Resources.zoom);
				LoadImage("zoomin", Resources.zoomin);
				LoadImage("zoomout", Resources.zoomout);
				LoadImage("zoom100", Resources.zoom100);
				LoadImage("zoomfit", Resources.zoomfit);
				LoadImage("order", Resources.order);
				LoadImage("order_bringtofront", Resources.order_bringtofront);
				LoadImage("order_sendtoback", Resources.order_sendtoback);
				LoadImage("order_bringforward", Resources.order_bringforward);
				LoadImage("order_sendbackward", Resources.order_sendbackward);
				LoadImage("pack", Resources.pack);
				LoadImage("pack_left", Resources.pack_left);
				LoadImage("pack_right", Resources.pack_right);
				LoadImage("pack_top", Resources.pack_top);
				LoadImage("pack_bottom", Resources.pack_bottom);
				LoadImage("align", Resources.align);
				LoadImage("align_left", Resources.align_left);
				LoadImage("align_right", Resources.align_right);
				LoadImage("align_top", Resources.align_top);
				LoadImage("align_bottom", Resources.align_bottom);
				LoadImage("space", Resources.space);
				LoadImage("space_across", Resources.space_across);
				LoadImage("space_down", Resources.space_down);
				LoadImage("center", Resources.center);
				LoadImage("center_both", Resources.center_both);
				LoadImage("center_horizontal", Resources.center_horizontal);
				LoadImage("center_vertical", Resources.center_vertical);
				LoadImage("same", Resources.same);
				LoadImage("same_both", Resources.same_both);
				LoadImage("same_width", Resources.same_width);
				LoadImage("same_height", Resources.same_height);
				LoadImage("content", Resources.content);
				LoadImage("about", Resources.about);
			}

			{
				// These keys were already loaded above; loading them again assigns the same
				// bitmaps through the same indexer.
				LoadImage("paste", Resources.paste);
				LoadImage("delete", Resources.delete);
				LoadImage("zoomin", Resources.zoomin);
			}

			{
				// Keys for the module and external device images.
				LoadImage("module_io", Resources.module_io);
				LoadImage("module_netlink", Resources.module_netlink);
				LoadImage("module_dante", Resources.module_dante);
				LoadImage("module_mixer_auto", Resources.module_mixer_auto);
				LoadImage("module_mixer_standard", Resources.module_mixer_standard);
				LoadImage("module_mixer_matrix", Resources.module_mixer_matrix);
				LoadImage("module_equalizer_band_parametric", Resources.module_equalizer_band_parametric);
				LoadImage("module_equalizer_octave", Resources.module_equalizer_octave);
				LoadImage("module_equalizer_feedback_suppressor", Resources.module_equalizer_feedback_suppressor);
				LoadImage("module_filter_highpass", Resources.module_filter_highpass);
				LoadImage("module_filter_lowpass", Resources.module_filter_lowpass);
				LoadImage("module_filter_highshelf", Resources.module_filter_highshelf);
				LoadImage("module_filter_lowshelf", Resources.module_filter_lowshelf);
				LoadImage("module_filter_band_all_pass", Resources.module_filter_band_all_pass);
				LoadImage("module_crossover", Resources.module_crossover);
				LoadImage("module_dynamic_leveler", Resources.module_dynamic_leveler);
				LoadImage("module_dynamic_complimiter", Resources.module_dynamic_complimiter);
				LoadImage("module_dynamic_ducker", Resources.module_dynamic_ducker);
				LoadImage("module_dynamic_noise_gate", Resources.module_dynamic_noise_gate);
				LoadImage("module_dynamic_anc", Resources.module_dynamic_anc);
				LoadImage("module_router", Resources.module_router);
				LoadImage("module_router_sourceselection", Resources.module_router_sourceselection);
				LoadImage("module_delay", Resources.module_delay);
				LoadImage("module_control_level", Resources.module_control_level);
				LoadImage("module_control_invert", Resources.module_control_invert);
				LoadImage("module_control_mute", Resources.module_control_mute);
				LoadImage("module_control_logic", Resources.module_control_logic);
				LoadImage("module_meter_sig_present", Resources.module_meter_sig_present);
				LoadImage("module_meter_peak", Resources.module_meter_peak);
				LoadImage("module_meter_rms", Resources.module_meter_rms);
				LoadImage("module_meter_logic", Resources.module_meter_logic);
				LoadImage("module_generator_tone", Resources.module_generator_tone);
				LoadImage("module_generator_pink", Resources.module_generator_pink);
				LoadImage("module_generator_white", Resources.module_generator_white);
				LoadImage("module_speciality", Resources.module_speciality);
				LoadImage("module_amplifiers_d_200_4l", Resources.module_amplifiers_d_200_4l);
				LoadImage("external_io_kt_4x_wp", Resources.external_io_kt_4x_wp);
				LoadImage("external_io_kt_22x_wp", Resources.external_io_kt_22x_wp);
			}
		}
		private void ApplyIcons()
		{
		}
		
		/// <summary>
		/// Assigns the glyph only when the lookup returns a non-null image; any exception from the
		/// lookup or the assignment is caught and the item keeps its current glyph.
		/// </summary>
		private void SetItemGlyph(BarItem item, string icon)
		{
			try{
				if( Icons[icon] != null)
					item.Glyph = Icons[icon];
			}
			catch( Exception){}
		}
		/// <summary>
		/// Same pattern as SetItemGlyph, setting a dock panel's Image.
		/// </summary>
		private void SetPanelImage(DockPanel panel, string icon)
		{
			try{
				if( Icons[icon] != null)
					panel.Image = Icons[icon];
			}
			catch( Exception){}
		}
		/// <summary>
		/// Same pattern, setting a navigation bar group's SmallImage.
		/// </summary>
		private void SetGroupImage(NavBarGroup group, string icon)
		{
			try{
				if( Icons[icon] != null)
					group.SmallImage = Icons[icon];
			}
			catch( Exception){}
		}
		/// <summary>
		/// Stores the bitmap under the given key, which must match the strings the Set helpers look
		/// up.
		/// </summary>
		private void LoadImage(string icon, Bitmap bitmap)
		{
			Icons[icon] = bitmap;
		}

		/**************************************************************************
		 * Skin management
		 * ***********************************************************************/
		private void SwitchSkinOfControlDlgAndDesign()
		{
			// Sets the form's back color from the current config, then applies the design skin to
			// the active view and to every other open design tab, in the same way as SnapToGrid.
			this.BackColor = AppCfg.Current.Main_backcolor;
			SwitchSkinOfDesign(ActiveDesignView);

			foreach (XMdiTabPageDocument page in m_TabbedMdiManager.Documents)
			{
				if (page.Control != null && (page.Control is ControlDesign))
				{
					ControlDesign design = page.Control as ControlDesign;
					if (design != null && design.DesignView != null && design.DesignView != ActiveDesignView)
						SwitchSkinOfDesign(design.DesignView);
				}
			}
		}
		private void SwitchSkinOfNetworkMap()
		{
			// The device network view uses the edit-mode design back color, then gets its node
			// link colors through SetSkinNodeLinkColorOfView.
			DevicesView.BackColor = AppCfg.Current.Design_editmode_backcolor;
			SetSkinNodeLinkColorOfView(DevicesView);
		}
	}
}
