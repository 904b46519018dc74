/*
 * A Windows Forms control for picking a brush: four radio buttons choose solid, gradient, hatch or
 * none, and three colour buttons edit the brush, fore and mid colours. The style and colours are
 * read from and written to a property modifier, keyed by a property number and a choice that the
 * colour buttons share with this control. UpdateControl reads the style in under StartUpdate, so
 * the writes it triggers stop at the IsUpdating check. User changes go through the CBrushStyle
 * setter to ModifyObjects, which writes the style and all three colours in one transaction. The
 * gradient and hatch buttons open drop-down palette forms, and picking from a palette sets the
 * style and hides the form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Node.Draw
{
    [ToolboxItem(true)]
    public class CBrushControl : CPropertyUserControl
    {
        /// <summary>
        /// Passed with every lookup and write, and copied to the colour buttons when it changes.
        /// </summary>
        private CPropertyModifierChoice myPropertyChoice = CPropertyModifierChoice.All;
        /// <summary>
        /// The current style. Only the CBrushStyle setter changes it after construction, so the
        /// event, button selection and modifier write always follow a change.
        /// </summary>
        private CBrushStyle myBrushStyle = Node.CBrushStyle.Solid;
        /// <summary>
        /// The property number used in every modifier lookup and write made by this control.
        /// </summary>
        private int myProperty = 1102;
        /// <summary>
        /// Inset in pixels for the icons the Paint handlers draw. With 24 px buttons it leaves a 14
        /// px square.
        /// </summary>
        int offset = 5;
        EventHandler myCollectionChanged = null;
        CGradientPalette myGradientPalette;
        CHatchPalette myHatchPalette;
        /// <summary>
        /// These forms are hidden rather than closed, so each one is reused every time its palette
        /// opens.
        /// </summary>
        Form myGradientPaletteForm;
        Form myHatchPaletteForm;
        private CColorButton myColorButtonBrush;
        private CColorButton myColorButtonFore;
        private CColorButton myColorButtonMid;
        private Panel myBrushTypePanel;
        private RadioButton myButtonBrushNone;
        private RadioButton myButtonBrushGradient;
        private RadioButton myButtonBrushHatch;
        private RadioButton myButtonBrushSolid;

        /// <summary>
        /// Raised by the CBrushStyle setter before the buttons are rechecked and before the
        /// modifier is written.
        /// </summary>
        public event EventHandler BrushChanged;

        /// <summary>
        /// Hidden from the designer and not serialized, because the value lives in the modifier and
        /// not in the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Brush Brush
        {
            // Falls back to Brushes.Black when the lookup does not return a Brush.
            get
            {
                Brush brush = Brushes.Black;
                object found = PropertyModifier.FindProperty(Property, CPropertyModifierPart.BrushStyle, PropertyChoice);
                // The whole brush is looked up with the All part, so its style and colours come
                // back together.
                found = PropertyModifier.FindProperty(Property, CPropertyModifierPart.All, PropertyChoice);
                if (found is Brush)
                    return (Brush)found;
                else
                    return brush;
            }
            // A null value is ignored. FinishUpdate must run before UpdateControl, because
            // UpdateControl returns at once while updating.
            set
            {
                if (value != null)
                {
                    // While the write runs, this control and the colour buttons are suspended, so
                    // an UpdateControl reached during the write returns at once.
                    StartUpdate();
                    PropertyModifier.ModifyProperty(Property, CPropertyModifierPart.All, PropertyChoice, value);
                    FinishUpdate();
                    UpdateControl();
                    // After the refresh, the style and colours now shown are written back inside
                    // one transaction.
                    ModifyObjects();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CBrushStyle CBrushStyle
        {
            get { return myBrushStyle; }
            // Does nothing when the style is unchanged, which is what stops the CheckedChanged
            // round trip from SelectButton.
            set
            {
                CBrushStyle old = myBrushStyle;
                if (old != value)
                {
                    myBrushStyle = value;
                    // Handlers run while the old button is still checked; SelectButton then moves
                    // the check and enables the colour buttons.
                    OnBrushChanged(EventArgs.Empty);
                    SelectButton();
                    ModifyObjects();
                }
            }
        }
 
        public override CPropertyModifier PropertyModifier
        {
            get
            {
                return base.PropertyModifier;
            }
            // The colour buttons get the same modifier, so their writes in ModifyObjects go
            // through the modifier whose transaction is open.
            set
            {
                myColorButtonBrush.PropertyModifier = value;
                myColorButtonFore.PropertyModifier = value;
                myColorButtonMid.PropertyModifier = value;
                base.PropertyModifier = value;
            }
        }

        /// <summary>
        /// Hidden from the designer, like Brush; it is set in code, and the constructor sets it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Property
        {
            get
            {
                return myProperty;
            }
            // The colour buttons track the same property number as this control.
            set
            {
                if (myProperty != value)
                {
                    myColorButtonBrush.Property = value;
                    myColorButtonFore.Property = value;
                    myColorButtonMid.Property = value;
                    myProperty = value;
                }
            }
        }

        public CPropertyModifierChoice PropertyChoice
        {
            get { return myPropertyChoice; }
            set
            {
                // The colour buttons are updated only on a real change, which keeps them in step
                // with this control's choice.
                if (myPropertyChoice != value)
                {
                    myPropertyChoice = value;
                    myColorButtonBrush.PropertyChoice = value;
                    myColorButtonFore.PropertyChoice = value;
                    myColorButtonMid.PropertyChoice = value;
                }
            }
        }

        public CBrushControl()
        {
            // This must run first, because the buttons configured below are created there.
            InitializeComponent();

            // configure buttons: MouseOverBackColor to simulate roll-over display effect
            myButtonBrushNone.FlatAppearance.MouseOverBackColor = SystemColors.GradientInactiveCaption;
            // Flat with no border, because the Paint handlers draw the whole button face.
            myButtonBrushNone.FlatStyle = FlatStyle.Flat;
            myButtonBrushNone.FlatAppearance.BorderSize = 0;
            myButtonBrushNone.FlatAppearance.CheckedBackColor = SystemColors.Control;

            myButtonBrushGradient.FlatAppearance.MouseOverBackColor = SystemColors.GradientInactiveCaption;
            myButtonBrushGradient.FlatStyle = FlatStyle.Flat;
            myButtonBrushGradient.FlatAppearance.BorderSize = 0;
            myButtonBrushGradient.FlatAppearance.CheckedBackColor = SystemColors.Control;


            myButtonBrushHatch.FlatAppearance.MouseOverBackColor = SystemColors.GradientInactiveCaption;
            myButtonBrushHatch.FlatStyle = FlatStyle.Flat;
            myButtonBrushHatch.FlatAppearance.BorderSize = 0;
            myButtonBrushHatch.FlatAppearance.CheckedBackColor = SystemColors.Control;


            myButtonBrushSolid.FlatAppearance.MouseOverBackColor = SystemColors.GradientInactiveCaption;
            myButtonBrushSolid.FlatStyle = FlatStyle.Flat;
            myButtonBrushSolid.FlatAppearance.BorderSize = 0;
            myButtonBrushSolid.FlatAppearance.CheckedBackColor = SystemColors.Control;


            // Hooks the collection-change handler, which refreshes the control through
            // UpdateControl.
            myCollectionChanged = new EventHandler(myPropertyModifier_CollectionChanged);
            Property = 1102;
            PropertyChoice = CPropertyModifierChoice.All;
            myColorButtonBrush.PropertyPart = CPropertyModifierPart.Color;
            myColorButtonFore.PropertyPart = CPropertyModifierPart.ForeColor;
            myColorButtonMid.PropertyPart = CPropertyModifierPart.MidColor;
            // Each Tag is the style that BrushButton_CheckedChanged applies when its button
            // becomes checked. SelectButton compares styles against the Solid and None tags.
            myButtonBrushSolid.Tag = CBrushStyle.Solid;
            myButtonBrushNone.Tag = CBrushStyle.None;
            // These are the styles used when hatch or gradient is first checked; SelectButton
            // later replaces them with the last style shown.
            myButtonBrushHatch.Tag = CBrushStyle.HatchBackwardDiagonal;
            myButtonBrushGradient.Tag = CBrushStyle.MiddleGradientBackwardDiagonal;
      }

        void myPropertyModifier_CollectionChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        protected void OnBrushChanged(EventArgs e)
        {
            if (BrushChanged != null)
                BrushChanged(this, e);
        }

        /// <summary>
        /// Unchecking also raises this event; only the newly checked button applies its Tag.
        /// </summary>
        void BrushButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (button.Checked)
                CBrushStyle = (CBrushStyle)(button.Tag);
        }

        /// <summary>
        /// Checks the button that matches the current style and enables only the colour buttons
        /// that style uses. For Solid and None, CheckedChanged assigns the same style back, and the
        /// setter's equality check ends the round trip.
        /// </summary>
        private void SelectButton()
        {
            // The tests run in order: the Solid tag, then the None tag, then a numeric split where
            // values of 256 and up count as hatch and all other values as gradient.
            CBrushStyle brushStyle = CBrushStyle;
            if (brushStyle == (CBrushStyle)myButtonBrushSolid.Tag)
            {
                myButtonBrushSolid.Checked = true;
                myColorButtonBrush.Enabled = true;
                myColorButtonFore.Enabled = false;
                myColorButtonMid.Enabled = false;
            }
            else if (brushStyle == (CBrushStyle)myButtonBrushNone.Tag)
            {
                myButtonBrushNone.Checked = true;
                myColorButtonBrush.Enabled = false;
                myColorButtonFore.Enabled = false;
                myColorButtonMid.Enabled = false;
            }
            else if ((int)brushStyle >= 256)
            {
                // The Tag must be set before Checked. Checking raises CheckedChanged, which
                // assigns the Tag to CBrushStyle, so a stale Tag would replace the style just
                // shown with the old one.
                myButtonBrushHatch.Tag = brushStyle;
                myButtonBrushHatch.Checked = true;
                // Hatch styles use the brush and fore colours only, so the mid colour button is
                // disabled.
                myColorButtonBrush.Enabled = true;
                myColorButtonFore.Enabled = true;
                myColorButtonMid.Enabled = false;
            }
            else
            {
                // Same order as for hatch: the Tag comes first, so rechecking this button later
                // reapplies the last gradient shown.
                myButtonBrushGradient.Tag = brushStyle;
                myButtonBrushGradient.Checked = true;
                myColorButtonBrush.Enabled = true;
                myColorButtonFore.Enabled = true;
                // These six gradient styles get no mid colour; every other gradient gets all
                // three.
                if (brushStyle == CBrushStyle.SimpleGradientVertical || brushStyle == CBrushStyle.SimpleGradientHorizontal
                    || brushStyle == CBrushStyle.SimpleGradientForwardDiagonal || brushStyle == CBrushStyle.SimpleGradientBackwardDiagonal
                    || brushStyle == CBrushStyle.ShapeSimpleGradient || brushStyle == CBrushStyle.ShapeHighlightGradient)
                    myColorButtonMid.Enabled = false;
                else
                    myColorButtonMid.Enabled = true;
            }
        }
 
        /// <summary>
        /// A selection that is not a CBrushStyle leaves the style unchanged and the palette open.
        /// </summary>
        private void myGradientPalette_ItemSelected(object sender, EventArgs e)
        {
            if (myGradientPalette.SelectedItem is CBrushStyle)
            {
                 // Through the setter this raises BrushChanged, checks the gradient button and
                 // writes the style to the modifier.
                 CBrushStyle = (CBrushStyle)myGradientPalette.SelectedItem;
                myGradientPaletteForm.Hide();
            }
        }

        /// <summary>
        /// Clicking outside the drop-down palette closes it.
        /// </summary>
        private void myGradientPaletteForm_Deactivate(object sender, EventArgs e)
        {
            myGradientPaletteForm.Hide();
        }

        private void myHatchPalette_ItemSelected(object sender, EventArgs e)
        {
            // The hatch palette yields HatchStyle values, which are converted to a brush style
            // before they are assigned. Any other selection leaves the palette open.
            if (myHatchPalette.SelectedItem is HatchStyle)
            {
                CBrushStyle = CShape.ToBrushStyle((HatchStyle)myHatchPalette.SelectedItem);
                myHatchPaletteForm.Hide();
            }
        }

        /// <summary>
        /// Behaves the same as the gradient form: losing activation hides the palette without
        /// changing the style.
        /// </summary>
        private void myHatchPaletteForm_Deactivate(object sender, EventArgs e)
        {
            myHatchPaletteForm.Hide();
        }

 
        /// <summary>
        /// Nothing is written when there is no modifier, while an update is running, or when the
        /// control is disabled or hidden. Otherwise the style and all three colours go out inside
        /// one transaction, so they undo as a single "modified brush properties" step.
        /// </summary>
        public override void ModifyObjects()
        {
            if (PropertyModifier == null || IsUpdating || !Enabled || !Visible)
                return;
            PropertyModifier.StartTransaction();
            // This suspends this control and, through the StartUpdate override, the three colour
            // buttons, so their writes below are not read back into the control.
            StartUpdate();
            // The style is written on its own with the BrushStyle part, and the colours follow
            // through the colour buttons' own writes.
            PropertyModifier.ModifyProperty(Property, CPropertyModifierPart.BrushStyle, PropertyChoice, CBrushStyle);
            // Each colour button leaves update mode only for its own write and is then suspended
            // again. That keeps it paired with the FinishUpdate below, which also finishes the
            // colour buttons.
            myColorButtonBrush.FinishUpdate();
            myColorButtonBrush.ModifyObjects();
            myColorButtonBrush.StartUpdate();
            myColorButtonFore.FinishUpdate();
            myColorButtonFore.ModifyObjects();
            myColorButtonFore.StartUpdate();
            myColorButtonMid.FinishUpdate();
            myColorButtonMid.ModifyObjects();
            myColorButtonMid.StartUpdate();
            FinishUpdate();
            // This closes the transaction opened above, so the style write and the three colour
            // writes are grouped under this label.
            PropertyModifier.FinishTransaction("modified brush properties");
        }

        /// <summary>
        /// Reads the style of the selection into the control. StartUpdate comes first so that
        /// ModifyObjects, reached through the CBrushStyle setter, stops at its IsUpdating check
        /// instead of writing the value straight back.
        /// </summary>
        public override void UpdateControl()
        {
            // Unlike ModifyObjects, this does not test Visible, so a hidden but enabled control
            // still reads the selection.
            if (PropertyModifier == null || IsUpdating || !Enabled)
                return;
            StartUpdate();
            object brushStyle = PropertyModifier.FindProperty(Property, CPropertyModifierPart.BrushStyle, PropertyChoice);
            // Any result that is not a CBrushStyle, such as null, is shown as None.
            if (brushStyle is CBrushStyle)
            {
                // The setter runs SelectButton, so the radio button matching the new style is
                // checked before the Checked tests below.
                CBrushStyle = (CBrushStyle)brushStyle;
                // The hatch palette holds HatchStyle values, so the brush style is converted; the
                // gradient palette takes the brush style as it is.
                if (myButtonBrushHatch.Checked)
                    myHatchPalette.SelectedItem = CShape.ToHatchStyle(CBrushStyle);
                else if (myButtonBrushGradient.Checked)
                {
                    myGradientPalette.SelectedItem = CBrushStyle;
                    myGradientPalette.SelectedItem = CBrushStyle; // works around list reselect bug (reselect works only once?)
                }
            }
            else
                CBrushStyle = CBrushStyle.None;
            // This pairs with the StartUpdate above and also releases the colour buttons.
            FinishUpdate();
        }

        /// <summary>
        /// The colour buttons are suspended only when the base accepts; on false they are left
        /// untouched, so both stay in step.
        /// </summary>
        public override bool StartUpdate()
        {
            if (!base.StartUpdate())
                return false;
            myColorButtonBrush.StartUpdate();
            myColorButtonFore.StartUpdate();
            myColorButtonMid.StartUpdate();
            return true;
        }

        /// <summary>
        /// This mirrors StartUpdate: the colour buttons are released only when the base finish
        /// succeeds.
        /// </summary>
        public override bool FinishUpdate()
        {
            if (!base.FinishUpdate())
                return false;
            myColorButtonBrush.FinishUpdate();
            myColorButtonFore.FinishUpdate();
            myColorButtonMid.FinishUpdate();
            return true;
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the child controls and wires their Paint, CheckedChanged and MouseDown handlers.
        /// The palette forms are never added to Controls, so they are separate windows shown only
        /// by the MouseDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CBrushControl));
            this.myColorButtonBrush = new Node.Draw.CColorButton();
            this.myColorButtonFore = new Node.Draw.CColorButton();
            this.myColorButtonMid = new Node.Draw.CColorButton();
            this.myBrushTypePanel = new System.Windows.Forms.Panel();
            this.myButtonBrushNone = new System.Windows.Forms.RadioButton();
            this.myButtonBrushGradient = new System.Windows.Forms.RadioButton();
            this.myButtonBrushHatch = new System.Windows.Forms.RadioButton();
            this.myButtonBrushSolid = new System.Windows.Forms.RadioButton();
            this.myGradientPalette = new Node.Draw.CGradientPalette();
            this.myHatchPalette = new Node.Draw.CHatchPalette();
            this.myGradientPaletteForm = new System.Windows.Forms.Form();
            this.myHatchPaletteForm = new System.Windows.Forms.Form();
            this.myBrushTypePanel.SuspendLayout();
            this.myGradientPaletteForm.SuspendLayout();
            this.myHatchPaletteForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // myColorButtonBrush
            // 
            this.myColorButtonBrush.BackColor = System.Drawing.SystemColors.Control;
            this.myColorButtonBrush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myColorButtonBrush.Location = new System.Drawing.Point(0, 24);
            this.myColorButtonBrush.Name = "myColorButtonBrush";
            this.myColorButtonBrush.OldColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.myColorButtonBrush.PropertyPart = Node.Draw.CPropertyModifierPart.Color;
            this.myColorButtonBrush.Size = new System.Drawing.Size(38, 24);
            this.myColorButtonBrush.TabIndex = 0;
            this.myColorButtonBrush.View = null;
            // 
            // myColorButtonFore
            // 
            this.myColorButtonFore.BackColor = System.Drawing.SystemColors.Control;
            this.myColorButtonFore.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myColorButtonFore.Location = new System.Drawing.Point(78, 24);
            this.myColorButtonFore.Name = "myColorButtonFore";
            this.myColorButtonFore.OldColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.myColorButtonFore.PropertyPart = Node.Draw.CPropertyModifierPart.ForeColor;
            this.myColorButtonFore.Size = new System.Drawing.Size(38, 24);
            this.myColorButtonFore.TabIndex = 4;
            this.myColorButtonFore.View = null;
            // 
            // myColorButtonMid
            // 
            this.myColorButtonMid.BackColor = System.Drawing.SystemColors.Control;
            this.myColorButtonMid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myColorButtonMid.Location = new System.Drawing.Point(39, 24);
            this.myColorButtonMid.Name = "myColorButtonMid";
            this.myColorButtonMid.OldColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.myColorButtonMid.PropertyPart = Node.Draw.CPropertyModifierPart.MidColor;
            this.myColorButtonMid.Size = new System.Drawing.Size(38, 24);
            this.myColorButtonMid.TabIndex = 5;
            this.myColorButtonMid.View = null;
            // 
            // myBrushTypePanel
            // 
            this.myBrushTypePanel.Controls.Add(this.myButtonBrushNone);
            this.myBrushTypePanel.Controls.Add(this.myButtonBrushGradient);
            this.myBrushTypePanel.Controls.Add(this.myButtonBrushHatch);
            this.myBrushTypePanel.Controls.Add(this.myButtonBrushSolid);
            this.myBrushTypePanel.Location = new System.Drawing.Point(0, 0);
            this.myBrushTypePanel.Name = "myBrushTypePanel";
            this.myBrushTypePanel.Size = new System.Drawing.Size(116, 24);
            this.myBrushTypePanel.TabIndex = 11;
            // 
            // myButtonBrushNone
            // 
            this.myButtonBrushNone.Appearance = System.Windows.Forms.Appearance.Button;
            this.myButtonBrushNone.Image = ((System.Drawing.Image)(resources.GetObject("myButtonBrushNone.Image")));
            this.myButtonBrushNone.Location = new System.Drawing.Point(92, 0);
            this.myButtonBrushNone.Name = "myButtonBrushNone";
            this.myButtonBrushNone.Size = new System.Drawing.Size(24, 24);
            this.myButtonBrushNone.TabIndex = 20;
            this.myButtonBrushNone.Paint += new System.Windows.Forms.PaintEventHandler(this.myButtonBrushNone_Paint);
            this.myButtonBrushNone.CheckedChanged += new System.EventHandler(this.BrushButton_CheckedChanged);
            // 
            // myButtonBrushGradient
            // 
            this.myButtonBrushGradient.Appearance = System.Windows.Forms.Appearance.Button;
            this.myButtonBrushGradient.Location = new System.Drawing.Point(24, 0);
            this.myButtonBrushGradient.Name = "myButtonBrushGradient";
            this.myButtonBrushGradient.Size = new System.Drawing.Size(34, 24);
            this.myButtonBrushGradient.TabIndex = 16;
            this.myButtonBrushGradient.Paint += new System.Windows.Forms.PaintEventHandler(this.myButtonBrushGradient_Paint);
            this.myButtonBrushGradient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myButtonBrushGradient_MouseDown);
            this.myButtonBrushGradient.CheckedChanged += new System.EventHandler(this.BrushButton_CheckedChanged);
            // 
            // myButtonBrushHatch
            // 
            this.myButtonBrushHatch.Appearance = System.Windows.Forms.Appearance.Button;
            this.myButtonBrushHatch.Location = new System.Drawing.Point(58, 0);
            this.myButtonBrushHatch.Name = "myButtonBrushHatch";
            this.myButtonBrushHatch.Size = new System.Drawing.Size(34, 24);
            this.myButtonBrushHatch.TabIndex = 17;
            this.myButtonBrushHatch.Paint += new System.Windows.Forms.PaintEventHandler(this.myButtonBrushHatch_Paint);
            this.myButtonBrushHatch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myButtonBrushHatch_MouseDown);
            this.myButtonBrushHatch.CheckedChanged += new System.EventHandler(this.BrushButton_CheckedChanged);
            // 
            // myButtonBrushSolid
            // 
            this.myButtonBrushSolid.Appearance = System.Windows.Forms.Appearance.Button;
            this.myButtonBrushSolid.Location = new System.Drawing.Point(0, 0);
            this.myButtonBrushSolid.Name = "myButtonBrushSolid";
            this.myButtonBrushSolid.Size = new System.Drawing.Size(24, 24);
            this.myButtonBrushSolid.TabIndex = 19;
            this.myButtonBrushSolid.TabStop = true;
            this.myButtonBrushSolid.Text = "S";
            this.myButtonBrushSolid.Paint += new System.Windows.Forms.PaintEventHandler(this.myButtonBrushSolid_Paint);
            this.myButtonBrushSolid.CheckedChanged += new System.EventHandler(this.BrushButton_CheckedChanged);
            // 
            // myGradientPalette
            // 
            this.myGradientPalette.BrushColor = System.Drawing.Color.Empty;
            this.myGradientPalette.BrushForeColor = System.Drawing.Color.Empty;
            this.myGradientPalette.BrushMidColor = System.Drawing.Color.Empty;
            this.myGradientPalette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGradientPalette.HighlightedItemBorder = System.Windows.Forms.Border3DStyle.Sunken;
            this.myGradientPalette.IntegralSize = true;
            this.myGradientPalette.ItemSize = new System.Drawing.Size(35, 35);
            this.myGradientPalette.ItemSpacing = new System.Drawing.Size(3, 3);
            this.myGradientPalette.Location = new System.Drawing.Point(0, 0);
            this.myGradientPalette.Name = "myGradientPalette";
            this.myGradientPalette.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.myGradientPalette.ScrollBarVisibility = Node.CViewScrollBarVisibility.IfNeeded;
            this.myGradientPalette.SelectedItemBorder = System.Windows.Forms.Border3DStyle.Sunken;
            this.myGradientPalette.Size = new System.Drawing.Size(270, 117);
            this.myGradientPalette.TabIndex = 0;
            this.myGradientPalette.ItemSelected += new System.EventHandler(this.myGradientPalette_ItemSelected);
            // 
            // myHatchPalette
            // 
            this.myHatchPalette.BrushColor = System.Drawing.Color.Empty;
            this.myHatchPalette.BrushForeColor = System.Drawing.Color.Empty;
            this.myHatchPalette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myHatchPalette.HighlightedItemBorder = System.Windows.Forms.Border3DStyle.Sunken;
            this.myHatchPalette.IntegralSize = true;
            this.myHatchPalette.ItemSize = new System.Drawing.Size(24, 24);
            this.myHatchPalette.ItemSpacing = new System.Drawing.Size(3, 3);
            this.myHatchPalette.Location = new System.Drawing.Point(0, 0);
            this.myHatchPalette.Name = "myHatchPalette";
            this.myHatchPalette.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.myHatchPalette.ScrollBarVisibility = Node.CViewScrollBarVisibility.IfNeeded;
            this.myHatchPalette.SelectedItemBorder = System.Windows.Forms.Border3DStyle.Sunken;
            this.myHatchPalette.Size = new System.Drawing.Size(220, 192);
            this.myHatchPalette.TabIndex = 0;
            this.myHatchPalette.ItemSelected += new System.EventHandler(this.myHatchPalette_ItemSelected);
            // 
            // myGradientPaletteForm
            // 
            this.myGradientPaletteForm.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.myGradientPaletteForm.ClientSize = new System.Drawing.Size(270, 116);
            this.myGradientPaletteForm.ControlBox = false;
            this.myGradientPaletteForm.Controls.Add(this.myGradientPalette);
            this.myGradientPaletteForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.myGradientPaletteForm.Location = new System.Drawing.Point(142, 3);
            this.myGradientPaletteForm.Name = "myGradientPaletteForm";
            this.myGradientPaletteForm.Visible = false;
            this.myGradientPaletteForm.Deactivate += new System.EventHandler(this.myGradientPaletteForm_Deactivate);
            // 
            // myHatchPaletteForm
            // 
            this.myHatchPaletteForm.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.myHatchPaletteForm.ClientSize = new System.Drawing.Size(220, 192);
            this.myHatchPaletteForm.ControlBox = false;
            this.myHatchPaletteForm.Controls.Add(this.myHatchPalette);
            this.myHatchPaletteForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.myHatchPaletteForm.Location = new System.Drawing.Point(142, 3);
            this.myHatchPaletteForm.Name = "myHatchPaletteForm";
            this.myHatchPaletteForm.Visible = false;
            this.myHatchPaletteForm.Deactivate += new System.EventHandler(this.myHatchPaletteForm_Deactivate);
            // 
            // CBrushControl
            // 
            this.Controls.Add(this.myColorButtonMid);
            this.Controls.Add(this.myColorButtonFore);
            this.Controls.Add(this.myColorButtonBrush);
            this.Controls.Add(this.myBrushTypePanel);
            this.Name = "CViewBrushControl";
            this.Size = new System.Drawing.Size(116, 48);
            this.myBrushTypePanel.ResumeLayout(false);
            this.myGradientPaletteForm.ResumeLayout(false);
            this.myHatchPaletteForm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Hand written


        /// <summary>
        /// Draws the button face, pressed when checked, so the checked radio button looks pushed
        /// in. The Paint handlers then draw their icons on top.
        /// </summary>
        void DrawBorder(RadioButton b, Graphics g)
        {
            Rectangle bounds = b.ClientRectangle;
            ButtonRenderer.DrawButton(g, bounds, b.Checked ? System.Windows.Forms.VisualStyles.PushButtonState.Pressed : System.Windows.Forms.VisualStyles.PushButtonState.Normal);
        }

        void DrawDropArrow(RadioButton b, Graphics g)
        {
            // The arrow sits 9 px from the right edge at half height. For a 34x24 button at Top 0:
            // o = (25,12), triangle (23,11), (28,11), (25,14).
            Point o = new Point(b.Width - 9, Convert.ToInt32(b.Top + b.Height/2));
            Point[] arrow = { new Point(o.X - 2, o.Y - 1), new Point(o.X + 3, o.Y - 1), new Point(o.X, o.Y + 2) };
            g.FillPolygon(System.Drawing.SystemBrushes.ControlText, arrow);
        }

        private void myButtonBrushSolid_Paint(object sender, PaintEventArgs e)
        {
            // The face is drawn first, so the blue swatch paints over it.
            DrawBorder(myButtonBrushSolid, e.Graphics);
            // With offset 5 and height 24, this fills a 14x14 square at (5,5).
            e.Graphics.FillRectangle(Brushes.Blue, offset, offset, myButtonBrushSolid.Height - (offset * 2), myButtonBrushSolid.Height - (offset * 2));
        }

        private void myButtonBrushGradient_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(myButtonBrushGradient, e.Graphics);
            // With offset 5 and both heights 24, this is a 14x14 square at (5,5).
            Rectangle rect = new Rectangle(offset,offset,myButtonBrushSolid.Height - (offset * 2),myButtonBrushGradient.Height - (offset * 2));
            // The fill runs from white to blue along the forward diagonal of that square.
            LinearGradientBrush brush = new LinearGradientBrush(rect, Color.White, Color.Blue, LinearGradientMode.ForwardDiagonal);
            brush.WrapMode = WrapMode.TileFlipX;
            e.Graphics.FillRectangle(brush, rect);
            // The brush is disposed on every paint, since a new one is created each time.
            brush.Dispose();
            DrawDropArrow(myButtonBrushGradient, e.Graphics);
        }

        private void myButtonBrushHatch_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(myButtonBrushHatch, e.Graphics);
            Rectangle rect = new Rectangle(offset,offset,myButtonBrushHatch.Height - (offset * 2),myButtonBrushHatch.Height - (offset * 2));
            // A DiagonalBrick pattern in white on a blue background, filled into the same 14x14
            // square.
            HatchBrush brush = new HatchBrush(HatchStyle.DiagonalBrick, Color.White, Color.Blue);
            e.Graphics.FillRectangle(brush, rect);
            brush.Dispose();
            DrawDropArrow(myButtonBrushHatch, e.Graphics);
        }

        /// <summary>
        /// The left part, as wide as the button is high (24 of 34 px), acts as the plain radio
        /// button. A press in the right strip with the arrow opens the palette, previewed in the
        /// current colours.
        /// </summary>
        private void myButtonBrushGradient_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X > myButtonBrushGradient.Height)
            {
                // Positions the palette form next to the gradient button before it is shown.
                myGradientPaletteForm.Location = GetDropdownLocation(myGradientPaletteForm, myButtonBrushGradient);
                // Copies the current colours into the palette, so its swatches preview each
                // gradient in those colours.
                myGradientPalette.BrushColor = myColorButtonBrush.Color;
                myGradientPalette.BrushForeColor = myColorButtonFore.Color;
                myGradientPalette.BrushMidColor = myColorButtonMid.Color;
                myGradientPaletteForm.Show();
            }
        }

        /// <summary>
        /// Splits the press the same way as the gradient button: a press at an x greater than 24
        /// opens the hatch palette. The palette previews with the brush and fore colours only.
        /// </summary>
        private void myButtonBrushHatch_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X > myButtonBrushGradient.Height)
            {
                myHatchPaletteForm.Location = GetDropdownLocation(myHatchPaletteForm, myButtonBrushGradient);
                myHatchPalette.BrushColor = myColorButtonBrush.Color;
                myHatchPalette.BrushForeColor = myColorButtonFore.Color;
                myHatchPaletteForm.Show();
            }
        }

        /// <summary>
        /// Scales the button's resource image into the 14x14 square inside the face.
        /// </summary>
        private void myButtonBrushNone_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(myButtonBrushNone, e.Graphics);
            Rectangle rect = new Rectangle(offset,offset,myButtonBrushSolid.Height - (offset * 2),myButtonBrushGradient.Height - (offset * 2));
            e.Graphics.DrawImage(myButtonBrushNone.Image, rect);
        }

        #endregion
    }
}
