using System;
using System.Windows.Forms;

namespace Node
{
	[Serializable]
	public class CToolSelecting : CTool
	{


		public CToolSelecting(CView v) : base(v)
		{
		}

		// Start here if user doesn't drag.  This allows for normal selection, or
		// doubleclick
		public override void Start()
		{
			// Selection is updated before click handling, and the tool stops within this same
			// call.
			DoSelect(LastInput);
			DoClick(LastInput);
			StopTool();					// Accept input after click
		}
	}
}
