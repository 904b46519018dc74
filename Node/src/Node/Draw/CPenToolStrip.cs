/*
 * Hosts a CPenControl on a ToolStrip or StatusStrip at a fixed 192 by 24 size that matches
 * DefaultSize. Setting View binds the control to that view through a newly created
 * CPropertyModifier.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;

namespace Node.Draw
{
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip |
		ToolStripItemDesignerAvailability.StatusStrip)]
	//-----------------------------------------------------------------------
	public class CPenToolStrip: ToolStripControlHost
	{
		//-----------------------------------------------------------------------
		public CPenControl PenControl
		{
			get
			{
				return Control as CPenControl;
			}
		}
		//-----------------------------------------------------------------------
		public virtual CView View
		{
			get
			{
				return PenControl.View;
			}
			set
			{
				CPenControl aControl = PenControl;
				aControl.View = value;
				
				// Each assignment creates a new modifier, which CPenControl passes on to all three
				// of its child editors.
				CPropertyModifier aPropertyModifier = new CPropertyModifier();
				aPropertyModifier.View = value;
				aControl.PropertyModifier = aPropertyModifier;
			}
		}

		//-----------------------------------------------------------------------
		protected override Size DefaultSize
		{
			get
			{
				return new Size(192, 24);
			}
		}
	
		//-----------------------------------------------------------------------
		public CPenToolStrip() :
			base(CreateControlInstance())
		{
			Name = "CViewPenToolStrip";
		}
	
		//-----------------------------------------------------------------------
		private static Control CreateControlInstance()
		{
			// The factory is static because the base constructor needs the hosted control before
			// this instance exists. AutoSize is turned off so that the fixed size holds.
			CPenControl aControl = new CPenControl();
			aControl.AutoSize = false;
			aControl.Size = new Size(192, 24);
			return aControl;
		}
	}
}
