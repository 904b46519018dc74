/*
 * Extends the resizing tool so a CDrawView shows object cursors during a resize. The cursors are
 * added before the base Start, removed after the base Stop, and fitted after each resize step to
 * the bounds of the object being resized.
 */
using System;
using System.Drawing.Drawing2D;

namespace Node.Draw
{
	[Serializable]
	public class CDrawToolResizing : CToolResizing
	{
		/// <summary>
		/// Excluded from serialization, so it is null after the tool is deserialized.
		/// </summary>
		[NonSerialized]
		private CObject myRealObject;
		public CObject RealObject
		{
			get {return myRealObject; }
			set {myRealObject = value; }
		}

		public CDrawToolResizing(CView v) : base (v)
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
		
		public override void DoResizing(CInputState evttype)
		{
			base.DoResizing(evttype);
			
			CDrawView dv = View as CDrawView;
			if (dv != null && CurrentObject != null)
			{
				// Skipped when no object is currently being resized.
				dv.UpdateObjectCursors(CurrentObject.Bounds);
			}
		}
	}
}
