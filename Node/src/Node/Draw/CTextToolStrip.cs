/*
 * Hosts a CTextControl so it can sit on a ToolStrip or StatusStrip. Assigning View also gives the
 * control a fresh property modifier bound to that view.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Node.Comm;

namespace Node.Draw
{
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
	public class CTextToolStrip : ToolStripControlHost
	{
		public CTextControl TextControl
		{
			// The hosted control always comes from CreateControlInstance, so this cast returns the
			// CTextControl created in the constructor.
			get { return Control as CTextControl; }
		}

		#region View
		public virtual CView View
		{
			get { return this.TextControl.View; }
			set 
			{ 
				this.TextControl.View = value;
				// A new modifier is created on every assignment, so state held by the previous
				// modifier is not carried over.
				this.TextControl.PropertyModifier = new CPropertyModifier() { View = value };
			}
		}
		#endregion
	

		protected override Size DefaultSize
		{ 
			// Matches the 264 by 48 size given to the hosted control in CreateControlInstance.
			get { return new Size(264,48);} 
		} 

		public CTextToolStrip()
            : base(CreateControlInstance())
		{
			this.Name = "CViewTextToolStrip";
		}

		private static Control CreateControlInstance()
		{
			return new CTextControl() { AutoSize = false, Size = new Size(264, 48) };
		}
	}
}
