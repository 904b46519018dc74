/*
 * Extends the dragging tool so a CDrawView shows object cursors around whatever is being dragged.
 * The cursors are added before the base Start, removed after the base Stop, and repositioned after
 * every dragging step.
 */
using System;

namespace Node.Draw
{
	[Serializable]
	public class CDrawToolDragging : CToolDragging
	{
		public CDrawToolDragging(CView v) : base (v)
		{
		}

		public override void Start()
		{
			CDrawView dv = View as CDrawView;
			if (dv != null)
			{
				dv.AddObjectCursors();
			}
			
			base.Start();
		}

		public override void Stop()
		{
			base.Stop();
			
			CDrawView dv = View as CDrawView;
			if (dv != null)
			{
				dv.RemoveObjectCursors();
			}
		}
		
		public override void DoDragging(CInputState evttype)
		{
			base.DoDragging(evttype);
			
			// Falls back to the effective selection when there is no separate drag selection.
			CSelection sel = DragSelection;
			if (sel == null)
			{
				sel = EffectiveSelection;
			}

			if (sel.Count > 0)
			{
				CDrawView dv = View as CDrawView;
				if (dv != null)
				{
					// Starting from the primary object, the box grows to enclose every selected
					// object: objects spanning (0,0)-(10,10) and (5,5)-(20,8) give a box at (0,0)
					// of width 20 and height 10.
					float left = sel.Primary.Left;
					float top = sel.Primary.Top;
					float right = sel.Primary.Right;
					float bottom = sel.Primary.Bottom;

					foreach (CObject o in sel)
					{
						left = Math.Min(left, o.Left);
						top = Math.Min(top, o.Top);
						right = Math.Max(right, o.Right);
						bottom = Math.Max(bottom, o.Bottom);
					}

					dv.UpdateObjectCursors(new System.Drawing.RectangleF(left, top, right-left, bottom-top));
				}
			}
		}
	}
}
