/*
 * Base for WinForms controls that show and apply property values through a CPropertyModifier.
 * Assigning a modifier subscribes to its PropertyChanged event, so every change to it calls
 * UpdateControl. Subclasses must override UpdateControl and ModifyObjects, because the base
 * versions throw. StartUpdate and FinishUpdate form a flag guard that subclasses can use to skip
 * nested updates. GetDropdownLocation places a popup form on screen next to the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;

namespace Node.Draw
{
	[ToolboxItem(false)]
	public abstract class CPropertyUserControl : UserControl, IPropertyControl
	{

		private CPropertyModifier myPropertyModifier;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CPropertyModifier PropertyModifier
		{
			get{return myPropertyModifier;}
			set
			{
				// Replacing a modifier moves the handler from the old modifier to the new one. If
				// the new modifier lacks a View or a Collection, both are copied from the old
				// modifier, or become null when there was no old one. UpdateControl runs after
				// every real change, including a change to null.
				if (myPropertyModifier!=value)
				{
					CView v = null;
					ICollection c = null;
					if (myPropertyModifier != null)
					{
						v = myPropertyModifier.View;
						c = myPropertyModifier.Collection;
						myPropertyModifier.PropertyChanged -= myCollectionChangedHandler;
					}
					myPropertyModifier = value;
					if(myPropertyModifier != null)
					{
						if(myPropertyModifier.View == null ||
							myPropertyModifier.Collection == null)
						{
							myPropertyModifier.View = v;
							myPropertyModifier.Collection = c;
						}
						myPropertyModifier.PropertyChanged += myCollectionChangedHandler;
					}
					UpdateControl();
				}
			
				
			}
		}

		/// <summary>
		/// Kept in a field so the same delegate instance is both added to and removed from the
		/// modifier's event.
		/// </summary>
		private PropertyChangedEventHandler myCollectionChangedHandler;
		public CPropertyUserControl()
		{
			myCollectionChangedHandler = new PropertyChangedEventHandler(CollectionChangedHandler);
		}

		private void CollectionChangedHandler(object sender, PropertyChangedEventArgs evt)
		{
			UpdateControl();
		}


		public virtual CView View
		{
			get
			{ 
				if (PropertyModifier == null)
				{
					return null;
				}
				return PropertyModifier.View;
			}
			set
			{
				// With no modifier, setting a non-null view first creates a default
				// CPropertyModifier. That assignment already calls UpdateControl, before the view
				// is stored. Setting null with no modifier does nothing.
				if (PropertyModifier == null)
				{
					if (value != null)
					{
						PropertyModifier = new CPropertyModifier();
					}
					else
					{
						return;
					}
				}
				PropertyModifier.View = value;
			}
		}

		public virtual void ModifyObjects()
		{
			throw new InvalidOperationException("Unimplemented ModifyObjects");
		}

		public virtual void UpdateControl()
		{
			throw new InvalidOperationException("Unimplemented UpdateControl");
		}


		private bool myUpdating = false;
		/// <summary>
		/// Handles properties of this that determin when UpdateControl() should
		/// be called.
		/// </summary>
		public virtual bool StartUpdate()
		{
			// Returns false while an update is already in progress, so a nested caller can skip
			// its work. Each true result should be paired with FinishUpdate.
			if (IsUpdating)
			{
				return false;
			}
			myUpdating = true;
			return true;
		}

		public virtual bool FinishUpdate()
		{
			if (!IsUpdating)
			{
				return false;
			}
			myUpdating = false;
			return true;
		}

		protected virtual bool IsUpdating
		{
			get
			{
				return myUpdating;
			}
		}
		
		protected virtual Point GetDropdownLocation(Form f, Control relativeTo)
		{
			// This sets the form's StartPosition to Manual as a side effect.
			f.StartPosition = FormStartPosition.Manual;
			// The form starts centred horizontally on this control's left edge, just below
			// relativeTo's height. For example, a 200-wide form starts 100 pixels left of the
			// control.
			Point p=this.PointToScreen(new Point(-f.Width/2, relativeTo.Height));

			Rectangle workingArea = Screen.GetWorkingArea(this);
			Rectangle workingBounds = Screen.GetBounds(this);

			Rectangle pos = f.Bounds;
			// If there is not enough room below, the form flips above. The bottom is then clamped
			// to the working area.
			if (workingArea.Height-pos.Height < p.Y)
			{
				p.Y -= f.Height + relativeTo.Height;
			}
			if ((p.Y + f.Height) > workingArea.Bottom)
			{
				p.Y = workingArea.Bottom - f.Height;
			}
			// A form that would start left of the screen origin moves to relativeTo's right edge,
			// and then to 0 if it is still negative.
			if (p.X < 0)
			{
				Point p2 = relativeTo.Location;
				p2 = this.PointToScreen(new Point(p2.X + relativeTo.Width,0));
				p.X = p2.X;
			}
			if (p.X < 0)
			{
				p.X = 0;
			}
			// Keeps the right edge of the form within the working area's right edge.
			if (workingArea.Right - pos.Width < p.X)
			{
				p.X = workingArea.Right - pos.Width;
			}
			return p;
		}
	}
}
