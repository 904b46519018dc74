/*
 * Abstract base for property dialogs that edit objects through a CPropertyModifier and refresh
 * when its PropertyChanged event fires. Derived forms must override ModifyObjects and
 * UpdateControl, whose base versions throw. When shown modally, the form shows OK and Cancel,
 * makes room for them once, and keeps the modifier read-only while open. It then applies changes
 * through ModifyObjects if closed with OK. When shown modelessly, the buttons are hidden, and
 * closing only hides the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Node.Draw
{
	//-----------------------------------------------------------------------
	[ToolboxItem(false)]
	public abstract class CPropertyForm:
		Form,
		IPropertyControl
	{
		//-----------------------------------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CPropertyModifier PropertyModifier
		{
			get
			{
				return myPropertyModifier;
			}
			set
			{
				// Assigning the same instance does nothing. Otherwise the handler is removed from
				// the old modifier before it is attached to the new one.
				if(!ReferenceEquals(myPropertyModifier, value))
				{
					CView aView = null;
					ICollection aCollection = null;
				
					if(myPropertyModifier != null)
					{
						aView = myPropertyModifier.View;
						aCollection = myPropertyModifier.Collection;
						
						myPropertyModifier.PropertyChanged -= myCollectionChangedHandler;
					}
					
					myPropertyModifier = value;
					
					if(myPropertyModifier != null)
					{
						// If the new modifier lacks either a View or a Collection, both are
						// overwritten with the old modifier's values. A View already set on it is
						// therefore replaced when only its Collection is missing.
						if(myPropertyModifier.View == null ||
							myPropertyModifier.Collection == null)
						{
							myPropertyModifier.View = aView;
							myPropertyModifier.Collection = aCollection;
						}
						
						myPropertyModifier.PropertyChanged += myCollectionChangedHandler;
					}

					// This runs on every change, including a change to null, so a derived
					// UpdateControl must handle a null modifier.
					UpdateControl();
				}
			}
		}
		//-----------------------------------------------------------------------
		public virtual CView View
		{
			get
			{
				if(PropertyModifier == null)
				{
					return null;
				}
				return PropertyModifier.View;
			}
			set
			{
				// Setting null when there is no modifier does nothing. Otherwise a modifier is
				// created first through the PropertyModifier setter, which subscribes the handler.
				if(PropertyModifier == null)
				{
					if(value == null)
					{
						return;
					}
					PropertyModifier = new CPropertyModifier();
				}
				PropertyModifier.View = value;
			}
		}
		//-----------------------------------------------------------------------
		private bool myNeedsLayout = true;

		public CPropertyForm()
		{
			// The delegate is kept in a field and used both to subscribe and to unsubscribe.
			myCollectionChangedHandler = new PropertyChangedEventHandler(CollectionChangedHandler);
			SuspendLayout();
		
			myOKButton = new Button();
            //
			// myOKButton
			//
			myOKButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			myOKButton.DialogResult = DialogResult.OK;
			myOKButton.Location = new System.Drawing.Point(106, 62);
			myOKButton.Name = "myOKButton";
			myOKButton.Size = new System.Drawing.Size(80, 24);
			// Tab indexes 998 and 999 place the buttons after the controls a derived form adds.
			myOKButton.TabIndex = 998;
			myOKButton.Text = "&OK";
		
			myCancelButton = new Button();
            //
			// myCancelButton
			//
			myCancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			myCancelButton.DialogResult = DialogResult.Cancel;
			myCancelButton.Location = new System.Drawing.Point(194, 62);
			myCancelButton.Name = "myCancelButton";
			myCancelButton.Size = new System.Drawing.Size(80, 24);
			myCancelButton.TabIndex = 999;
			myCancelButton.Text = "&Cancel";
		
            //
			// CViewPropertyForm
			//
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			Controls.Add(myOKButton);
			Controls.Add(myCancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			ResumeLayout(false);

            AcceptButton = myOKButton;
            CancelButton = myCancelButton;
		}

		//-----------------------------------------------------------------------
		// This function will be called when anything changes
		private void CollectionChangedHandler(Object theSender, PropertyChangedEventArgs theEvent)
		{
			UpdateControl();
		}
		//-----------------------------------------------------------------------
		protected virtual void ModifyObjects()
		{
			throw new InvalidOperationException("Unimplemented ModifyObjects");
		}
		//-----------------------------------------------------------------------
		protected virtual void UpdateControl()
		{
			throw new InvalidOperationException("Unimplemented UpdateControl");
		}
		//-----------------------------------------------------------------------
		// Show Ok and Cancel buttons only for modal use
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			if(Modal)
			{
				if(PropertyModifier != null)
				{
					// The previous ReadOnly value is saved so that OnClosing can restore it.
					myWasReadOnly = PropertyModifier.ReadOnly;
					PropertyModifier.ReadOnly = true;
				}
				myOKButton.Visible = true;
				myCancelButton.Visible = true;
				
				// This is a bit tricky as we need to fix the layout
				// for derived class, so we do it at runtime
				if(myNeedsLayout)
				{
					// The flag is cleared so that showing the same form modally again does not
					// grow it a second time.
					myNeedsLayout = false;
					
					Rectangle aClientRect = ClientRectangle;

					// Move buttons and make room
					myCancelButton.Top = aClientRect.Bottom - myCancelButton.Height - 5;
					myCancelButton.Left = aClientRect.Right - myCancelButton.Width - 5;
					myOKButton.Top = aClientRect.Bottom - myOKButton.Height - 5;
					myOKButton.Left = myCancelButton.Left - myOKButton.Width - 5;

					aClientRect.Height = aClientRect.Height +
						Math.Max(myOKButton.Height + 10,
							myCancelButton.Height + 10);
					
					ClientSize = new Size(aClientRect.Width, aClientRect.Height);
				}
			}
			else
			{
				myOKButton.Visible = false;
				myCancelButton.Visible = false;
			}
		}
		
		//-----------------------------------------------------------------------
		// intercept hiding if not modal
		protected override void OnClosing(CancelEventArgs e)
		{
			if(Modal)
			{
				if(PropertyModifier != null)
				{
					// ReadOnly is restored before ModifyObjects, so the apply step runs with the
					// modifier's own setting rather than the one forced while the dialog was open.
					PropertyModifier.ReadOnly = myWasReadOnly;
					
					// modify the objects
					if(DialogResult == DialogResult.OK)
					{
						ModifyObjects();
					}
				}
			}
			else
			{
				// Cancelling the close keeps a modeless form alive and hidden for reuse;
				// base.OnClosing still runs and sees Cancel set.
				Hide();
				e.Cancel = true;
			}
			base.OnClosing(e);
		}
		
		//-----------------------------------------------------------------------
		#region Component Designer Methods
		//-----------------------------------------------------------------------
		
		// Required PropertyForm widgets
		private Button myOKButton;
		private Button myCancelButton;
		//-----------------------------------------------------------------------
		// store whether we changed this
		private bool myWasReadOnly;
		//-----------------------------------------------------------------------
		private CPropertyModifier myPropertyModifier;
		private PropertyChangedEventHandler myCollectionChangedHandler;


		#endregion
		//-----------------------------------------------------------------------
	}
	//-----------------------------------------------------------------------
}
