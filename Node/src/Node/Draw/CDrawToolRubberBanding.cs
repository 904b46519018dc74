/*
 * Extends rubber-band selection so a CDrawView shows mouse cursors during the drag; they are added
 * before the base Start, removed after the base Stop, and moved to the last input's document point
 * on every mouse move.
 */
using System;

namespace Node.Draw
{
	[Serializable]
	public class CDrawToolRubberBanding : CToolRubberBanding
	{
		public CDrawToolRubberBanding(CView v) : base (v)
		{
		}

		public override void Start()
		{
			CDrawView dv = View as CDrawView;
			if (dv != null)
			{
				dv.AddMouseCursors();
			}
			
			base.Start();
		}

		public override void Stop()
		{
			base.Stop();
			
			CDrawView dv = View as CDrawView;
			if (dv != null)
			{
				dv.RemoveMouseCursors();
			}
		}
		
		public override void DoMouseMove()
		{
			base.DoMouseMove();

			CDrawView dv = View as CDrawView;
			if (dv != null)
			{
				dv.UpdateMouseCursors(LastInput.DocPoint);
			}
		}
	}
}
