/*
 * Dialog form that hosts one CPenControl and forwards every property to it, so the pen values,
 * modifier and property ids all live on the embedded control. The base form calls ModifyObjects
 * when a modal dialog closes with OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Node.Draw
{
	//---------------------------------------------------------------------------
	[ToolboxItem(false)]
	public class CPenForm: CPropertyForm
	{
		//-----------------------------------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pen Pen
		{
			get
			{
				return myPropertyControl.Pen;
			}
			set
			{
				myPropertyControl.Pen = value;
			}
		}
		//-----------------------------------------------------------------------
		public CPenControl PenControl
		{
			get
			{
				return myPropertyControl;
			}
		}
		//-----------------------------------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override CPropertyModifier PropertyModifier
		{
			get
			{
				return myPropertyControl.PropertyModifier;
			}
			// The base field is not used; the modifier is stored on the embedded control. Base
			// members that read PropertyModifier, such as View, OnLoad and OnClosing, therefore
			// see the control's modifier.
			set
			{
				myPropertyControl.PropertyModifier = value;
			}
		}
		//-----------------------------------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Property
		{
			get
			{
				return myPropertyControl.Property;
			}
			set
			{
				myPropertyControl.Property = value;
			}
		}
		//-----------------------------------------------------------------------
		public CPropertyModifierChoice PropertyChoice
		{
			get
			{
				return myPropertyControl.PropertyChoice;
			}
			set
			{
				myPropertyControl.PropertyChoice = value;
			}
		}
	
		//-----------------------------------------------------------------------
		public CPenForm()
		{
			InitializeComponent();
		}
	
		//-----------------------------------------------------------------------
		protected override void ModifyObjects()
		{
			// Replaces the base version, which throws. The control applies the width, colour and
			// dash parts in one transaction.
			myPropertyControl.ModifyObjects();
		}
		//-----------------------------------------------------------------------
		protected override void UpdateControl()
		{
			// Also replaces a base method that throws. The control refreshes each of its three
			// child editors from the modifier.
			myPropertyControl.UpdateControl();
		}
		
		//-----------------------------------------------------------------------
		#region Component Designer Methods
		//-----------------------------------------------------------------------
		
		// Required UserControl widget
		private CPenControl myPropertyControl;
		//-----------------------------------------------------------------------
		
		private void InitializeComponent()
		{
			// Instantiate the required UserControl widget
			myPropertyControl = new CPenControl();
			this.SuspendLayout();

            //
			// CViewPenControl
			//
			myPropertyControl.Location = new System.Drawing.Point(6, 4);
			myPropertyControl.Name = "myPropertyControl";
			myPropertyControl.PropertyChoice = CPropertyModifierChoice.All;
			myPropertyControl.Size = new System.Drawing.Size(192, 24);
			myPropertyControl.TabIndex = 0;
			myPropertyControl.View = null;
            //
			// CViewPenForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(202, 31);
			this.Controls.Add(myPropertyControl);
			this.Name = "CViewPenForm";
			this.Text = "Choose Pen Properties";
			this.Controls.SetChildIndex(myPropertyControl, 0);
			this.ResumeLayout(false);
		}
		#endregion
	}
	//---------------------------------------------------------------------------
}
