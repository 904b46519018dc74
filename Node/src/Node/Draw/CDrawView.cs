using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Node.Draw
{
	//===============================================
	// class CDrawView
	//===============================================

	/// <summary>
	/// The view in a Draw application. This view supports on ruler display on top and side.
	/// </summary>
	public class CDrawView : CView
	{
		/// <summary>
		/// Gets or sets the horizontal ruler. This can return null.
		/// </summary>
		public virtual CRuler HorizontalRuler
		{
			// Null when TopBar is not a CRuler. Most members below use the rulers without a null
			// check and need both of them present.
			get { return TopBar as CRuler; }
			set { TopBar = value; }
		}

		/// <summary>
		/// Gets or sets the vertical ruler. This can return null.
		/// </summary>
		public virtual CRuler VerticalRuler
		{
			get { return LeftBar as CRuler; }
			set { LeftBar = value; }
		}

		//-----------------------------  CRulerCursors

		private CRulerCursor hMouseCursor = new CRulerCursor();
		private CRulerCursor vMouseCursor = new CRulerCursor();
	
		/// <summary>
		/// Gets or sets the horizontal ruler mouse cursor.
		/// </summary>
		public CRulerCursor HorizontalRulerMouseCursor
		{
			get { return hMouseCursor; }
			// Replacement goes through ReplaceCursor, which puts the new cursor on the ruler at
			// once, even if the old one was not showing.
			set { if (hMouseCursor != value) { ReplaceCursor("HorizontalRulerMouseCursor", ref hMouseCursor, value, HorizontalRuler); } }
		}
		
		/// <summary>
		/// Gets or sets the vertical ruler mouse cursor.
		/// </summary>
		public CRulerCursor VerticalRulerMouseCursor
		{
			get { return vMouseCursor; }
			set { if (vMouseCursor != value) { ReplaceCursor("VerticalRulerMouseCursor", ref vMouseCursor, value, VerticalRuler); } }
		}

		/// <summary>
		/// Suffixes 1, 2 and 3 are the near edge, centre and far edge of the selection on each
		/// axis.
		/// </summary>
		private CRulerCursor hObjectCursor1 = new CRulerCursor();
		private CRulerCursor hObjectCursor2 = new CRulerCursor();
		private CRulerCursor hObjectCursor3 = new CRulerCursor();
		private CRulerCursor vObjectCursor1 = new CRulerCursor();
		private CRulerCursor vObjectCursor2 = new CRulerCursor();
		private CRulerCursor vObjectCursor3 = new CRulerCursor();
	
		/// <summary>
		/// Gets or sets the left horizontal object cursor.
		/// </summary>
		public CRulerCursor LeftObjectCursor
		{
			get { return hObjectCursor1; }
			set { if (hObjectCursor1 != value) { ReplaceCursor("LeftObjectCursor", ref hObjectCursor1, value, HorizontalRuler); } }
		}
		
		/// <summary>
		/// Gets or sets the horizontal center horizontal object cursor.
		/// </summary>
		public CRulerCursor HorizontalCenterObjectCursor
		{
			get { return hObjectCursor2; }
			set { if (hObjectCursor2 != value) { ReplaceCursor("HorizontalCenterObjectCursor", ref hObjectCursor2, value, HorizontalRuler); } }
		}
		
		/// <summary>
		/// Gets or sets the right horizontal object cursor.
		/// </summary>
		public CRulerCursor RightObjectCursor
		{
			get { return hObjectCursor3; }
			set { if (hObjectCursor3 != value) { ReplaceCursor("RightObjectCursor", ref hObjectCursor3, value, HorizontalRuler); } }
		}

		/// <summary>
		/// Gets or sets the top vertical object cursor.
		/// </summary>
		public CRulerCursor TopObjectCursor
		{
			get { return vObjectCursor1; }
			set { if (vObjectCursor1 != value) { ReplaceCursor("TopObjectCursor", ref vObjectCursor1, value, VerticalRuler); } }
		}
		
		/// <summary>
		/// Gets or sets the vertical center vertical object cursor.
		/// </summary>
		public CRulerCursor VerticalCenterObjectCursor
		{
			get { return vObjectCursor2; }
			set { if (vObjectCursor2 != value) { ReplaceCursor("VerticalCenterObjectCursor", ref vObjectCursor2, value, VerticalRuler); } }
		}

		/// <summary>
		/// Gets or sets the bottom vertical object cursor.
		/// </summary>
		public CRulerCursor BottomObjectCursor
		{
			get { return vObjectCursor3; }
			set { if (vObjectCursor3 != value) { ReplaceCursor("BottomObjectCursor", ref vObjectCursor3, value, VerticalRuler); } }
		}
				
		//-----------------------------  CATOR

		/// <summary>
		/// Initializes a new instance of the <see cref="CDrawView"/> class.
		/// </summary>
		public CDrawView() : base()
		{
			init(null);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CDrawView"/> class with a drawing document.
		/// </summary>
		/// <param name="doc">The document used in this view.</param>
		public CDrawView(CDocument doc) : base(doc)
		{
			init(doc);
		}

		/// <summary>
		/// Creates both rulers first. Every later member of this class assumes they are present.
		/// </summary>
		private void init(CDocument doc)
		{
			HorizontalRuler = new CRuler();
			HorizontalRuler.BackColor = Color.White;
			HorizontalRuler.Font = new Font("Microsoft Sans Serif", 7.0f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			HorizontalRuler.ForeColor = Color.Black;
			HorizontalRuler.Height = 20;
			HorizontalRuler.BorderStyle = BorderStyle.FixedSingle;

			VerticalRuler = new CRuler();
			VerticalRuler.BackColor = Color.White;
			VerticalRuler.Font = new Font("Microsoft Sans Serif", 7.0f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			VerticalRuler.ForeColor = Color.Black;
			VerticalRuler.Orientation = Orientation.Vertical;
			VerticalRuler.Width = 20;
			VerticalRuler.TextAlignment = ContentAlignment.TopLeft;
			VerticalRuler.TextOrientation = CRulerTextOrientation.BottomUp;
			VerticalRuler.BorderStyle = BorderStyle.FixedSingle;

			// BackColor was just set to White, so this picks Black. The other branches keep the
			// marks readable if the background colour is changed.
			if (HorizontalRuler.BackColor == Color.White)
				HorizontalRuler.MarkColor = Color.Black;
			else if (HorizontalRuler.BackColor == Color.Black)
				HorizontalRuler.MarkColor = Color.White;
			else
				HorizontalRuler.MarkColor = Color.Red;
			if (VerticalRuler.BackColor == Color.White)
				VerticalRuler.MarkColor = Color.Black;
			else if (VerticalRuler.BackColor == Color.Black)
				VerticalRuler.MarkColor = Color.White;
			else
				VerticalRuler.MarkColor = Color.Red;
			
			HorizontalRuler.StartValue = DocPosition.X;
			VerticalRuler.StartValue = DocPosition.Y;

			HorizontalRulerMouseCursor.ForeColor = Color.Blue;
			VerticalRulerMouseCursor.ForeColor = Color.Blue;

			LeftObjectCursor.ForeColor = Color.Blue;
			HorizontalCenterObjectCursor.ForeColor = Color.Blue;
			RightObjectCursor.ForeColor = Color.Blue;
			TopObjectCursor.ForeColor = Color.Blue;
			VerticalCenterObjectCursor.ForeColor = Color.Blue;
			BottomObjectCursor.ForeColor = Color.Blue;

			BackgroundHasSheet = false;
			SheetStyle = CViewSheetStyle.None;
			ExternalDragDropsOnEnter = true;
			SelectInRectangleStyle = CPickInRectangleStyle.SelectableOnlyIntersectsBounds;
			DragsRealtime = true;
			DisableKeys = CViewDisableKeys.None;
			
			// The selection keeps the same colour when the view loses focus.
			NoFocusSelectionColor = PrimarySelectionColor;

			// Swaps the standard dragging, resizing and rubber-band tools for the Draw versions
			// bound to this view.
			ReplaceMouseTool(typeof(CToolDragging), new CDrawToolDragging(this));
			ReplaceMouseTool(typeof(CToolResizing), new CDrawToolResizing(this));
			ReplaceMouseTool(typeof(CToolRubberBanding), new CDrawToolRubberBanding(this));
			// The context tool may be absent, hence the null check. When present, it is set to
			// allow multiple selection.
			CToolContext ctool = (CToolContext)FindMouseTool(typeof(CToolContext), true);
			if (ctool != null)
			{
				ctool.SingleSelection = false;
			}

			// DefaultTool is built after the mouse tools are replaced, then made the active tool.
			DefaultTool = new CDrawToolManager(this);
			Tool = DefaultTool;
	
		}

		/// <summary>
		/// A utility routine to call the Ruler's Update() method.
		/// </summary>
		public virtual void UpdateRulers()
		{
			if (HorizontalRuler != null)
			{
				HorizontalRuler.Update();
			}
			if (VerticalRuler != null)
			{
				VerticalRuler.Update();
			}
		}

		/// <summary>
		/// Assumes ruler is non-null. The old cursor is removed before the new one is added, so the
		/// ruler never carries both. The field is updated through ref before the change event, so
		/// listeners read the new cursor.
		/// </summary>
		private void ReplaceCursor(string propname, ref CRulerCursor oldCursor, CRulerCursor newCursor, CRuler ruler)
		{
			ruler.RemoveCursor(oldCursor);
			ruler.AddCursor(newCursor);
			oldCursor = newCursor;
			RaisePropertyChangedEvent(propname);
		}

		/// <summary>
		/// Adds the mouse cursors from the rulers.
		/// </summary>
		///
		/// <example>In the Draw example the OnMouseEnter() looks like:
		/// <code>
		/// protected override void OnMouseEnter(EventArgs e)
		/// {
		/// 	base.OnMouseEnter(e);
		/// 	AddMouseCursors();
		/// }	
		/// </code>
		/// </example>
		public virtual void AddMouseCursors()
		{
			HorizontalRuler.AddCursor(HorizontalRulerMouseCursor);
			VerticalRuler.AddCursor(VerticalRulerMouseCursor);
		}
		
		/// <summary>
		/// Removes the mouse cursors from the rulers.
		/// </summary>
		///
		/// <example>In the Draw example the OnMouseLeave() looks like:
		/// <code>
		/// protected override void OnMouseLeave(EventArgs e)
		/// {
		/// 	base.OnMouseLeave(e);
		/// 	RemoveMouseCursors();
		/// }	
		/// </code>
		/// </example>
		public virtual void RemoveMouseCursors()
		{
			HorizontalRuler.RemoveCursor(HorizontalRulerMouseCursor);
			VerticalRuler.RemoveCursor(VerticalRulerMouseCursor);
		}
		
		/// <summary>
		/// Updates the rulers with new mouse location position.
		/// </summary>
		/// <param name="p">The p.</param>
		public virtual void UpdateMouseCursors(PointF p)
		{
			// Coordinates are copied unchanged, and UpdateRulers then redraws both rulers.
			HorizontalRulerMouseCursor.Value = p.X;
			VerticalRulerMouseCursor.Value = p.Y;
			UpdateRulers();
		}
		
		//-----------------------------
		
		/// <summary>
		/// Adds the six object cursors used during, e.g. resize operations.
		/// </summary>
		public virtual void AddObjectCursors()
		{
			HorizontalRuler.AddCursor(LeftObjectCursor);
			HorizontalRuler.AddCursor(HorizontalCenterObjectCursor);
			HorizontalRuler.AddCursor(RightObjectCursor);
			VerticalRuler.AddCursor(TopObjectCursor);
			VerticalRuler.AddCursor(VerticalCenterObjectCursor);
			VerticalRuler.AddCursor(BottomObjectCursor);
		}
		
		/// <summary>
		/// Removes the six object cursors used during, e.g. resize operations.
		/// </summary>

		public virtual void RemoveObjectCursors()
		{
			HorizontalRuler.RemoveCursor(LeftObjectCursor);
			HorizontalRuler.RemoveCursor(HorizontalCenterObjectCursor);
			HorizontalRuler.RemoveCursor(RightObjectCursor);
			VerticalRuler.RemoveCursor(TopObjectCursor);
			VerticalRuler.RemoveCursor(VerticalCenterObjectCursor);
			VerticalRuler.RemoveCursor(BottomObjectCursor);
		}
		
		/// <summary>
		/// Updates the six object cursors with the values from a specified rectangle.
		/// </summary>
		/// <param name="r">The rectangle.</param>
		public virtual void UpdateObjectCursors(RectangleF r)
		{
			// Example: r with Left 10 and Width 40 gives left 10, right 50 and centre 30.
			LeftObjectCursor.Value = r.Left;
			RightObjectCursor.Value = r.Right;
			HorizontalCenterObjectCursor.Value = (r.Left + r.Right) / 2;
			TopObjectCursor.Value = r.Top;
			BottomObjectCursor.Value = r.Bottom;
			VerticalCenterObjectCursor.Value = (r.Top + r.Bottom) / 2;
			UpdateRulers();
		}

		protected override void OnPropertyChanged(PropertyChangedEventArgs evt)
		{
			base.OnPropertyChanged (evt);

			switch(evt.PropertyName)
			{
				case "DocScale":
					// Handle sizes are divided by the scale so they keep the same on-screen size:
					// at DocScale 2, a 6 px handle becomes 3 document units. DocScale must be
					// nonzero here.
					HorizontalRuler.DocScale = DocScale;
					VerticalRuler.DocScale = DocScale;

					ResizeHandleWidth = 6.0f / DocScale;
					ResizeHandleHeight = 6.0f / DocScale;
					ResizeHandlePenWidth = 1.0f / DocScale;
					BoundingHandlePenWidth = 2.0f / DocScale;
					// Rebuilds the handles so existing selections pick up the new sizes.
					this.Selection.AddAllSelectionHandles();
					break;
				case "DocPosition":
					// The rulers follow the scroll position, and UpdateRulers redraws them.
					HorizontalRuler.DocStartValue = DocPosition.X;
					VerticalRuler.DocStartValue = DocPosition.Y;
					UpdateRulers();
					break;
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			// Mouse cursors appear on the rulers only while the pointer is over the view.
			AddMouseCursors();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			RemoveMouseCursors();
		}

		public override float GetRulerWH()
		{
			// The height of the horizontal ruler serves as the ruler size, or 0 when it is hidden.
			if (this.HorizontalRuler.Visible)
				return this.HorizontalRuler.Height; 
			else
				return 0;
		}

		/// <summary>
		/// Returns the UnitNode objects of the default layer, ordered by Text with the default
		/// string comparer. Only the first object with a given Text is kept. Text must be non-null,
		/// because SortedList rejects null keys. An empty layer gives an empty list.
		/// </summary>
		protected List<UnitNode> GetNameSortedObjectList()
		{
			UnitNode obj;
			SortedList<string, UnitNode> slist = new SortedList<string,UnitNode>();
			string s = "";
			foreach (CObject m in this.Document.DefaultLayer)
			{
				if (m is UnitNode)
				{
					obj = m as UnitNode;
					s = obj.Text;
					if (!slist.ContainsKey(s)) slist.Add(s, obj);
				}
			}
			List<UnitNode> flist = new List<UnitNode>();
			foreach (UnitNode b in slist.Values)
			{
				flist.Add(b);
			}
			slist.Clear();
			return flist;
		}

		#region //===================- Original Windows Code -====================

		private void InitializeComponent()
        {
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
