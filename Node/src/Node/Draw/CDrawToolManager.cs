/*
 * Extends the tool manager so a CDrawView shows mouse cursors while it is active. The cursors are
 * added before the base Start, removed after the base Stop, and moved to the last input's document
 * point after each mouse move or wheel event.
 */
using System;

namespace Node.Draw
{
	[Serializable]
	public class CDrawToolManager : CToolManager
	{
		public CDrawToolManager(CView v) : base (v)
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
		
		public override void DoMouseWheel()
		{
			base.DoMouseWheel();
			
			CDrawView dv = View as CDrawView;
			if (dv != null)
			{
				dv.UpdateMouseCursors(LastInput.DocPoint);
			}
		}
	}
}
