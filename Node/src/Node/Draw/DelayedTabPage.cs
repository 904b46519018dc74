/*
 * Builds a tab page's content only on its first visibility change, through the Init callback, and
 * shows a wait cursor while the content is built.
 */
using System;
using System.Windows.Forms;

namespace Node.Draw
{
	class DelayedTabPage : TabPage
	{
		public ControlInit Init;
		public delegate Control ControlInit();

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Runs only while the page is still empty, so the callback adds content once.
			if (Controls.Count == 0 && Init != null)
			{
				Cursor saveCursor = this.Parent.Cursor;
				this.Parent.Cursor = Cursors.WaitCursor;

				Control oCtlAdded = Init();
				this.Controls.Add(oCtlAdded);

				this.Parent.Cursor = saveCursor;
			}

			base.OnVisibleChanged (e);
		}
	}
}
