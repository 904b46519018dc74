/*
 * Shows six toggle buttons for text attributes and keeps them in step with the objects being
 * edited through a property modifier. Each attribute has a bool property and an int key property.
 * The key is kept in the matching check box's Tag and passed to the modifier. A user click runs
 * CheckBox_Clicked, then the attribute's setter, then its change event, then ModifyObjects, which
 * writes all six attributes in one transaction. UpdateControl does the reverse: it reads the six
 * values from the modifier. It assigns them inside StartUpdate and FinishUpdate, so while
 * IsUpdating is set the setters' ModifyObjects calls return early.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Node.Comm;

namespace Node.Draw
{
		//-------------------------------------------
		partial class CTextStyleControl : CPropertyUserControl
		{
			public event EventHandler BoldChanged;
			public event EventHandler ItalicChanged;
			public event EventHandler UnderlineChanged;
			public event EventHandler StrikeThroughChanged;
			public event EventHandler WrappingChanged;
			public event EventHandler MultilineChanged;

			private bool myBold;
			public bool Bold
			{
				get { return this.myBold; }
				set
				{
					// The equality check stops the loop: setting Checked raises CheckedChanged,
					// which calls this setter again with the same value and then does nothing.
					if (this.myBold != value)
					{
						this.myBold = value;
						// The event fires and the check box is updated before the modifier is
						// written, so listeners see the new value even when ModifyObjects returns
						// early.
						this.OnBoldChanged(EventArgs.Empty);
						this.myBoldCheckBox.Checked = value;
						ModifyObjects();
					}
				}
			}
			[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public int BoldProperty
			{
				// The key is stored in the check box Tag as a boxed int; the designer sets 0 and
				// the constructor replaces it.
				get { return (int)this.myBoldCheckBox.Tag; }
				set
				{
					// Changing the key re-reads the attribute from the modifier at once, so the
					// button shows the value for the new key.
					if ((int)this.myBoldCheckBox.Tag != value)
					{
						this.myBoldCheckBox.Tag = value;
						this.UpdateControl();
					}
				}
			}

			private bool myItalic;
			public bool Italic
			{
				get { return this.myItalic; }
				set
				{
					if (this.myItalic != value)
					{
						this.myItalic = value;
						this.OnItalicChanged(EventArgs.Empty);
						this.myItalicCheckBox.Checked = value;
						ModifyObjects();
					}
				}
			}
			[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public int ItalicProperty
			{
				get { return (int)this.myItalicCheckBox.Tag; }
				set
				{
					if ((int)this.myItalicCheckBox.Tag != value)
					{
						this.myItalicCheckBox.Tag = value;
						this.UpdateControl();
					}
				}
			}

			private bool myUnderline;
			public bool Underline
			{
				get { return this.myUnderline; }
				set
				{
					if (this.myUnderline != value)
					{
						this.myUnderline = value;
						this.OnUnderlineChanged(EventArgs.Empty);
						this.myUnderlineCheckBox.Checked = value;
						ModifyObjects();
					}
				}
			}
			[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public int UnderlineProperty
			{
				get { return (int)this.myUnderlineCheckBox.Tag; }
				set
				{
					if ((int)this.myUnderlineCheckBox.Tag != value)
					{
						this.myUnderlineCheckBox.Tag = value;
						this.UpdateControl();
					}
				}
			}

			private bool myStrikeThrough;
			public bool StrikeThrough
			{
				get { return this.myStrikeThrough; }
				set
				{
					if (this.myStrikeThrough != value)
					{
						this.myStrikeThrough = value;
						this.OnStrikeThroughChanged(EventArgs.Empty);
						this.myStrikeThroughCheckBox.Checked = value;
						ModifyObjects();
					}
				}
			}
			[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public int StrikeThroughProperty
			{
				get { return (int)this.myStrikeThroughCheckBox.Tag; }
				set
				{
					if ((int)this.myStrikeThroughCheckBox.Tag != value)
					{
						this.myStrikeThroughCheckBox.Tag = value;
						this.UpdateControl();
					}
				}
			}

			private bool myWrapping;
			public bool Wrapping
			{
				get { return this.myWrapping; }
				set
				{
					if (this.myWrapping != value)
					{
						this.myWrapping = value;
						this.OnWrappingChanged(EventArgs.Empty);
						this.myWrappingCheckBox.Checked = value;
						ModifyObjects();
					}
				}
			}
			[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public int WrappingProperty
			{
				get { return (int)this.myWrappingCheckBox.Tag; }
				set
				{
					if ((int)this.myWrappingCheckBox.Tag != value)
					{
						this.myWrappingCheckBox.Tag = value;
						this.UpdateControl();
					}
				}
			}

			private bool myMultiline;
			public bool Multiline
			{
				get { return this.myMultiline; }
				set
				{
					if (this.myMultiline != value)
					{
						this.myMultiline = value;
						this.OnMultilineChanged(EventArgs.Empty);
						this.myMultilineCheckBox.Checked = value;
						ModifyObjects();
					}
				}
			}
			[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public int MultilineProperty
			{
				get { return (int)this.myMultilineCheckBox.Tag; }
				set
				{
					if ((int)this.myMultilineCheckBox.Tag != value)
					{
						this.myMultilineCheckBox.Tag = value;
						this.UpdateControl();
					}
				}
			}

			/// <summary>
			/// The scope passed to every FindProperty and ModifyProperty call; changing it re-reads
			/// all six attributes.
			/// </summary>
			CPropertyModifierChoice myPropertyChoice = CPropertyModifierChoice.All;
			public CPropertyModifierChoice PropertyChoice
			{
				get { return myPropertyChoice; }
				set
				{
					if (myPropertyChoice != value)
					{
						this.myPropertyChoice = value;
						this.UpdateControl();
					}
				}
			}

			public CTextStyleControl()
			{
				InitializeComponent();
				// These keys replace the designer's 0 Tags and must be set before any *Property
				// getter runs, since each getter casts the Tag to int.
				myBoldCheckBox.Tag = 1508;
				myItalicCheckBox.Tag = 1509;
				myUnderlineCheckBox.Tag = 1510;
				myStrikeThroughCheckBox.Tag = 1511;
				myWrappingCheckBox.Tag = 1520;
				myMultilineCheckBox.Tag = 1512;
			}

			//-------------------------------------------
			protected virtual void OnBoldChanged(EventArgs e)
			{
				// Raised only when a setter actually changes the value, never on a repeated
				// assignment of the same value.
				if (this.BoldChanged != null)
					this.BoldChanged(this, e);
			}

			//-------------------------------------------
			protected virtual void OnItalicChanged(EventArgs e)
			{
				if (this.ItalicChanged != null)
					this.ItalicChanged(this, e);
			}

			//-------------------------------------------
			protected virtual void OnUnderlineChanged(EventArgs e)
			{
				if (this.UnderlineChanged != null)
					this.UnderlineChanged(this, e);
			}

			//-------------------------------------------
			protected virtual void OnStrikeThroughChanged(EventArgs e)
			{
				if (this.StrikeThroughChanged != null)
					this.StrikeThroughChanged(this, e);
			}

			//-------------------------------------------
			protected virtual void OnWrappingChanged(EventArgs e)
			{
				if (this.WrappingChanged != null)
					this.WrappingChanged(this, e);
			}

			//-------------------------------------------
			protected virtual void OnMultilineChanged(EventArgs e)
			{
				if (this.MultilineChanged != null)
					this.MultilineChanged(this, e);
			}

			//-------------------------------------------
			public override void ModifyObjects()
			{
				// Nothing is written without a modifier, while updating, or while the control is
				// disabled or hidden.
				if (this.PropertyModifier == null ||
					 this.IsUpdating == true ||
					 this.Enabled == false ||
					 this.Visible == false)
					return;
				// The transaction opens before StartUpdate and closes after FinishUpdate, so the
				// six writes form one named change. Every attribute is written, not only the one
				// that changed.
				PropertyModifier.StartTransaction();
				this.StartUpdate();
				PropertyModifier.ModifyProperty(BoldProperty, PropertyChoice, Bold);
				PropertyModifier.ModifyProperty(ItalicProperty, PropertyChoice, Italic);
				PropertyModifier.ModifyProperty(UnderlineProperty, PropertyChoice, Underline);
				PropertyModifier.ModifyProperty(StrikeThroughProperty, PropertyChoice, StrikeThrough);
				PropertyModifier.ModifyProperty(WrappingProperty, PropertyChoice, Wrapping);
				PropertyModifier.ModifyProperty(MultilineProperty, PropertyChoice, Multiline);
				this.FinishUpdate();
				PropertyModifier.FinishTransaction("modified text attribute properties");
			}

			//-------------------------------------------
			public override void UpdateControl()
			{
				// Unlike ModifyObjects, there is no Visible check here, so a hidden but enabled
				// control still refreshes its buttons.
				if (this.PropertyModifier == null ||
					 this.IsUpdating == true ||
					 this.Enabled == false)
					return;
				this.StartUpdate();
				object oValue;
				//Bold
				oValue = this.PropertyModifier.FindProperty(BoldProperty, PropertyChoice);
				// Any non-bool result, including null, clears the attribute to false.
				if (oValue is bool)
					this.Bold = (bool)oValue;
				else
					this.Bold = false;
				//Italic
				oValue = this.PropertyModifier.FindProperty(ItalicProperty, PropertyChoice);
				if (oValue is bool)
					this.Italic = (bool)oValue;
				else
					this.Italic = false;
				//Underline
				oValue = this.PropertyModifier.FindProperty(UnderlineProperty, PropertyChoice);
				if (oValue is bool)
					this.Underline = (bool)oValue;
				else
					this.Underline = false;
				//StrikeThrough
				oValue = this.PropertyModifier.FindProperty(StrikeThroughProperty, PropertyChoice);
				if (oValue is bool)
					this.StrikeThrough = (bool)oValue;
				else
					this.StrikeThrough = false;
				//Wrapping
				oValue = this.PropertyModifier.FindProperty(WrappingProperty, PropertyChoice);
				if (oValue is bool)
					this.Wrapping = (bool)oValue;
				else
					this.Wrapping = false;
				//Multiline
				oValue = this.PropertyModifier.FindProperty(MultilineProperty, PropertyChoice);
				if (oValue is bool)
					this.Multiline = (bool)oValue;
				else
					this.Multiline = false;
				this.FinishUpdate();
			}

			//-------------------------------------------
			private void CheckBox_Clicked(object sender, EventArgs e)
			{
				// Only the six buttons are wired to this handler; each passes its new Checked
				// state to the matching property setter.
				if (sender == myBoldCheckBox)
					Bold = myBoldCheckBox.Checked;
				else if (sender == myItalicCheckBox)
					Italic = myItalicCheckBox.Checked;
				else if (sender == myUnderlineCheckBox)
					Underline = myUnderlineCheckBox.Checked;
				else if (sender == myStrikeThroughCheckBox)
					StrikeThrough = myStrikeThroughCheckBox.Checked;
				else if (sender == myWrappingCheckBox)
					Wrapping = myWrappingCheckBox.Checked;
				else if (sender == myMultilineCheckBox)
					Multiline = myMultilineCheckBox.Checked;
			}
		}
}
