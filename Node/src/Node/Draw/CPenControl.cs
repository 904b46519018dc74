/*
 * Combines a colour button, a pen-width drop-down and a dash-style drop-down into one control that
 * edits the pen property through a shared CPropertyModifier. The PropertyModifier, Property and
 * PropertyChoice setters pass their values to all three children, and the getters read them back
 * from the width drop-down. Values flow in through UpdateControl and out through ModifyObjects,
 * which applies all three parts in one transaction. StartUpdate and FinishUpdate are overridden to
 * lock and unlock the children along with this control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Node.Draw
{
	//---------------------------------------------------------------------------
	[ToolboxItem(true)]
	public class CPenControl: CPropertyUserControl
	{
		//-----------------------------------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(
			DesignerSerializationVisibility.Hidden)]
		public Pen Pen
		{
			get
			{
				// Falls back to width 1 and a solid dash when a drop-down holds no float or
				// DashStyle selection, for example after the width drop-down clears its selection
				// in UpdateControl.
				float aWidth = 1;
				if(myPenWidthDropDown.SelectedItem is float)
				{
					aWidth = (float)myPenWidthDropDown.SelectedItem;
				}
				DashStyle aDashStyle = DashStyle.Solid;
				if(myPenDashStyleDropDown.SelectedItem is DashStyle)
				{
					aDashStyle = (DashStyle)myPenDashStyleDropDown.SelectedItem;
				}
				// A new Pen is built on every read, so each caller gets its own instance to
				// dispose.
				Pen aPen = new Pen(myColorButton.Color, aWidth);
				aPen.DashStyle = aDashStyle;
				return aPen;
			}
			set
			{
				if(value != null)
				{
					// The update lock keeps the children from writing back while their selections
					// change one by one; the single ModifyObjects call afterwards pushes all three
					// parts. A null pen is ignored.
					StartUpdate();
					myColorButton.Color = value.Color;
					myPenDashStyleDropDown.SelectedItem = value.DashStyle;
					myPenWidthDropDown.SelectedItem = value.Width;
					FinishUpdate();
					ModifyObjects();
				}
			}
		}
		//-----------------------------------------------------------------------
		public override CPropertyModifier PropertyModifier
		{
			get
			{
				return myPenWidthDropDown.PropertyModifier;
			}
			set
			{
				myPenWidthDropDown.PropertyModifier = value;
				myColorButton.PropertyModifier = value;
				myPenDashStyleDropDown.PropertyModifier = value;
			}
		}
		//-----------------------------------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(
			DesignerSerializationVisibility.Hidden)]
		public int Property
		{
			get
			{
				return myPenWidthDropDown.Property;
			}
			set
			{
				// Only the width drop-down's value is compared, so the other two children change
				// only when it differs.
				if(myPenWidthDropDown.Property != value)
				{
					myPenWidthDropDown.Property = value;
					myColorButton.Property = value;
					myPenDashStyleDropDown.Property = value;
				}
			}
		}
		//-----------------------------------------------------------------------
		public CPropertyModifierChoice PropertyChoice
		{
			get
			{
				return myPenWidthDropDown.PropertyChoice;
			}
			set
			{
				if(myPenWidthDropDown.PropertyChoice != value)
				{
					myPenWidthDropDown.PropertyChoice = value;
					myColorButton.PropertyChoice = value;
					myPenDashStyleDropDown.PropertyChoice = value;
				}
			}
		}
	
		//-----------------------------------------------------------------------
		public CPenControl()
		{
			InitializeComponent();
			myColorButton.PropertyPart = CPropertyModifierPart.Color;
			myColorButton.Property = CPropertyId.Pen;
		}
	
		//-----------------------------------------------------------------------
		public override void ModifyObjects()
		{
			// Nothing is written without a modifier, while updating, or when the control is
			// disabled or hidden.
			if(PropertyModifier == null ||
				IsUpdating ||
				Enabled == false ||
				Visible == false)
			{
				return;
			}
			
			PropertyModifier.StartTransaction();
			{
				// This control stays locked throughout, while each child is unlocked only around
				// its own ModifyObjects call, so its IsUpdating guard lets the write through; all
				// three writes nest inside one outer transaction.
				StartUpdate();
		
				myPenWidthDropDown.FinishUpdate();
				myPenWidthDropDown.ModifyObjects();
				myPenWidthDropDown.StartUpdate();
		
				myColorButton.FinishUpdate();
				myColorButton.ModifyObjects();
				myColorButton.StartUpdate();
		
				myPenDashStyleDropDown.FinishUpdate();
				myPenDashStyleDropDown.ModifyObjects();
				myPenDashStyleDropDown.StartUpdate();
		
				FinishUpdate();
			}
			PropertyModifier.FinishTransaction("modified pen properties");
		}
		//-----------------------------------------------------------------------
		public override void UpdateControl()
		{
			if(PropertyModifier == null ||
				IsUpdating ||
				Enabled == false)
			{
				return;
			}
			
			// base.StartUpdate locks only this control, leaving the children unlocked so that
			// their own IsUpdating checks do not skip their UpdateControl calls.
			base.StartUpdate();
			
			myPenWidthDropDown.UpdateControl();
		
			myColorButton.UpdateControl();
		
			myPenDashStyleDropDown.UpdateControl();
					
			base.FinishUpdate();
		}
		
		//-----------------------------------------------------------------------
		public override bool StartUpdate()
		{
			// The children are locked only when the base call succeeds, and FinishUpdate mirrors
			// this.
			if(!base.StartUpdate())
				return false;

			myPenWidthDropDown.StartUpdate();
			myColorButton.StartUpdate();
			myPenDashStyleDropDown.StartUpdate();

			return true;
		}
		//-----------------------------------------------------------------------
		public override bool FinishUpdate()
		{
			if(!base.FinishUpdate())
				return false;

			myPenWidthDropDown.FinishUpdate();
			myColorButton.FinishUpdate();
			myPenDashStyleDropDown.FinishUpdate();

			return true;
		}

		//-----------------------------------------------------------------------
		#region Component Designer Methods
		//-----------------------------------------------------------------------
		// Required UserControl widgets
		private CDashStyleDropDown myPenDashStyleDropDown;
		/// <summary>
		/// The colour button sits at x 3 and is 50 wide; the width and dash drop-downs sit at x 54
		/// and 124 and are 64 wide each, so the row ends at 188 inside the 192-pixel control.
		/// </summary>
		private CColorButton myColorButton;
		private CPenWidthDropDown myPenWidthDropDown;
		//-----------------------------------------------------------------------

		private void InitializeComponent()
		{
			// Instantiate the required UserControl widgets
			myPenWidthDropDown = new CPenWidthDropDown();
			myPenDashStyleDropDown = new CDashStyleDropDown();
			myColorButton = new CColorButton();
			SuspendLayout();

            //
			// CViewPenWidthDropDown
			//
			myPenWidthDropDown.DrawMode = DrawMode.OwnerDrawFixed;
			myPenWidthDropDown.ItemHeight = 16;
			myPenWidthDropDown.Location = new System.Drawing.Point(54, 0);
			myPenWidthDropDown.Name = "myPenWidthDropDown";
			myPenWidthDropDown.PropertyChoice = CPropertyModifierChoice.All;
			myPenWidthDropDown.PropertyPart = CPropertyModifierPart.Width;
			myPenWidthDropDown.Size = new System.Drawing.Size(64, 22);
			myPenWidthDropDown.TabIndex = 2;
			myPenWidthDropDown.Text = "1";
			myPenWidthDropDown.View = null;
            //
			// CViewDashStyleDropDown
			//
			myPenDashStyleDropDown.DrawMode = DrawMode.OwnerDrawFixed;
			myPenDashStyleDropDown.ItemHeight = 16;
			myPenDashStyleDropDown.Location = new System.Drawing.Point(124, 0);
			myPenDashStyleDropDown.Name = "myPenDashStyleDropDown";
			myPenDashStyleDropDown.PropertyChoice = CPropertyModifierChoice.All;
			myPenDashStyleDropDown.PropertyPart = CPropertyModifierPart.DashStyle;
			myPenDashStyleDropDown.Size = new System.Drawing.Size(64, 22);
			myPenDashStyleDropDown.TabIndex = 3;
			myPenDashStyleDropDown.View = null;
            //
			// CViewColorButton
			//
			myColorButton.BackColor = SystemColors.Control;
			myColorButton.Location = new System.Drawing.Point(3, 0);
			myColorButton.Name = "myColorButton";
			myColorButton.PropertyPart = CPropertyModifierPart.Color;
			myColorButton.Size = new System.Drawing.Size(50, 24);
			myColorButton.TabIndex = 0;
			myColorButton.View = null;
            //
			// CViewPenControl
			//
			Controls.Add(myColorButton);
			Controls.Add(myPenWidthDropDown);
			Controls.Add(myPenDashStyleDropDown);
			Name = "CViewPenControl";
			Size = new System.Drawing.Size(192, 24);
			ResumeLayout(false);
		}
		#endregion
	}
	//---------------------------------------------------------------------------
}
