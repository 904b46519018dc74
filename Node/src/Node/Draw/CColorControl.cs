/*
 * Edits one color through a solid-color panel, an alpha panel, two swatches and hex read-outs, and
 * keeps it in step with a property held by a PropertyModifier. Every change of the current color
 * goes through the CColor setter. That setter raises ColorChanged, refreshes the child controls,
 * and then writes the color out with ModifyObjects. UpdateControl runs the other way and reads the
 * property into the control. StartUpdate and FinishUpdate bracket both refreshes, so the child
 * handlers and ModifyObjects do nothing while values are set from code. A second color, OldColor,
 * is kept as a baseline that the user can click back to.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Node.Draw
{
    /**************************************************************************
     * Color picking widget. Gives a heirarchy of controls.
     **************************************************************************/
    [ToolboxItem(true)]
    public class CColorControl : CPropertyUserControl
    {
        //---------------------------------------------------------------------
        // Event implementation
        //---------------------------------------------------------------------

        public event EventHandler ColorChanged;


        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------
        private CColor myColor;
        /// <summary>
        /// Baseline shown in the old swatch. The model updates it only when no document change is
        /// in progress; owners such as CColorButton can also set it.
        /// </summary>
        private CColor myOldColor;

        /// <summary>
        /// When true, the alpha panel is hidden and held at fully opaque.
        /// </summary>
        private bool mySolidOnly;
        private CPropertyModifierPart myPropertyPart = CPropertyModifierPart.Color;
        private CPropertyModifierChoice myPropertyChoice = CPropertyModifierChoice.All;
        /// <summary>
        /// Passed to the PropertyModifier together with PropertyPart and PropertyChoice to select
        /// which property is read and written.
        /// </summary>
        private int myProperty = 1102;

        public Color Color
        {
            get
            {
                return myColor.Color;
            }
            set
            {
                // Goes through the CColor setter, so all change handling stays in one place.
                CColor = Node.Draw.CColor.From(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal CColor CColor
        {
            get
            {
                return myColor;
            }
            set
            {
                CColor oldColor = myColor;
                // An equal color raises no event and writes nothing to the modifier.
                if (oldColor != value)
                {
                    myColor = value;
                    OnColorChanged(EventArgs.Empty);
                }
            }
        }

        public Color OldColor
        {
            get
            {
                return myOldColor.Color;
            }
            set
            {
                // Compared as a System.Drawing.Color. A real change refreshes the old swatch and
                // its hex text, but raises no ColorChanged and writes nothing.
                Color oldColor = myOldColor.Color;
                if (oldColor != value)
                {
                    myOldColor = Node.Draw.CColor.From(value);
                    UpdateControls();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal CColor OldGoColor
        {
            get
            {
                return myOldColor;
            }
            set
            {
                CColor oldColor = myOldColor;
                if (oldColor != value)
                {
                    myOldColor = value;
                    UpdateControls();
                }
            }
        }

        [DefaultValue(false)]
        public bool SolidOnly
        {
            get
            {
                return mySolidOnly;
            }
            set
            {
                bool oldSolidOnly = mySolidOnly;
                if (oldSolidOnly != value)
                {
                    mySolidOnly = value;
                    UpdateControls();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Property
        {
            get
            {
                return myProperty;
            }
            set
            {
                // Retargeting the control re-reads the value from the modifier, so the display
                // matches the new property; PropertyPart and PropertyChoice below do the same.
                if (myProperty != value)
                {
                    myProperty = value;
                    UpdateControl();
                }
            }
        }
        public CPropertyModifierPart PropertyPart
        {
            get
            {
                return myPropertyPart;
            }
            set
            {
                if (myPropertyPart != value)
                {
                    myPropertyPart = value;
                    UpdateControl();
                }
            }
        }

        public CPropertyModifierChoice PropertyChoice
        {
            get
            {
                return myPropertyChoice;
            }
            set
            {
                if (myPropertyChoice != value)
                {
                    myPropertyChoice = value;
                    UpdateControl();
                }
            }
        }

        public CColorControl()
        {
            InitializeComponent();

            myAlphaPanel.MouseScrollStart += new EventHandler(MouseScrollStart);
            myAlphaPanel.MouseScrollFinish += new EventHandler(MouseScrollFinish);
            mySolidPanel.MouseScrollStart += new EventHandler(MouseScrollStart);
            mySolidPanel.MouseScrollFinish += new EventHandler(MouseScrollFinish);

            // Starts at gray with full alpha, and OldColor copies it so both swatches begin the
            // same.
            Color = System.Drawing.Color.FromArgb(255, 127, 127, 127);
            OldColor = Color;
        }

        protected virtual void OnColorChanged(EventArgs e)
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, e);
            }

            // Children are refreshed before the write. When this runs inside an update,
            // ModifyObjects returns without writing.
            UpdateControls();
            ModifyObjects();
        }

        public override void ModifyObjects()
        {
            // A hidden or disabled control, or one with a refresh in progress, never writes to the
            // model.
            if (PropertyModifier == null || IsUpdating || !Enabled || !Visible)
            {
                return;
            }

            // Marks an update while writing, so a call back into UpdateControl during the write
            // returns at its IsUpdating check.
            StartUpdate();
            PropertyModifier.StartTransaction();
            PropertyModifier.ModifyProperty(Property, PropertyPart, PropertyChoice, Color);
            PropertyModifier.FinishTransaction("Changed Color");
            FinishUpdate();
        }

        public override void UpdateControl()
        {
            // Does not check Visible, so values are read even while the control or its form is
            // hidden.
            if (PropertyModifier == null || IsUpdating || !Enabled)
            {
                return;
            }

            // StartUpdate makes the Color assignment below skip ModifyObjects, so reading a value
            // never writes it back.
            StartUpdate();
            object value = PropertyModifier.FindProperty(Property, PropertyPart, PropertyChoice);

            // A value that is not a Color, null included, leaves the current color untouched.
            if (value is Color)
            {
                Color color = (Color)value;
                Color = color;
                // During a document change only the current color follows the model; the baseline
                // keeps its earlier value.
                if (!PropertyModifier.IsDocumentChanging)
                {
                    OldColor = color;
                }
            }
            FinishUpdate();
        }


        //---------------------------------------------------------------------
        // UI
        //---------------------------------------------------------------------

        private void UpdateControls()
        {
            // Flags the update, so setting the child panels below is ignored by
            // mySolidPanel_ColorChanged and myAlphaPanel_ValueChanged.
            StartUpdate();


            if (SolidOnly)
            {
                myAlphaPanel.Visible = false;
                // An Alpha of 1 shows as 100 in the alpha panel.
                myAlphaPanel.Alpha = 1;
            }
            else
            {
                myAlphaPanel.Visible = true;
                myAlphaPanel.Alpha = CColor.Alpha;
            }
            myColorPreview.Color = CColor.Color;
            myOldColorPreview.Color = OldGoColor.Color;
            mySolidPanel.Color = CColor;
            myRgbValueLabel.Text = CColor.ToHex();
            myOldRgbValueLabel.Text = OldGoColor.ToHex();

            FinishUpdate();
        }

        private void mySolidPanel_ColorChanged(object sender, EventArgs e)
        {
            if (IsUpdating)
            {
                return;
            }

            // The solid panel supplies the RGB part and the alpha panel the transparency. A solid
            // pick with the alpha panel at 40 gives a color with Alpha 0.4.
            CColor newColor = mySolidPanel.Color;
            newColor.Alpha = myAlphaPanel.Alpha;

            Color oldColor = myOldColorPreview.Color;

            // When the baseline is zero in all of A, R, G and B, the new pick is made fully opaque
            // and the alpha panel's value is not used.
            if (oldColor.A == 0 && oldColor.R == 0 && oldColor.G == 0 && oldColor.B == 0)
            {
                newColor.Alpha = 1;
            }
            CColor = newColor;
        }

        private void myAlphaPanel_ValueChanged(object sender, EventArgs e)
        {
            if (IsUpdating)
            {
                return;
            }

            // Takes RGB from the solid panel rather than from the stored color, then applies the
            // new alpha.
            CColor newColor = mySolidPanel.Color;
            newColor.Alpha = myAlphaPanel.Alpha;

            CColor = newColor;
        }

        private void myOldColorPreview_Click(object sender, EventArgs e)
        {
            // Reverts the current color to the baseline through the normal change-and-write path.
            CColor = OldGoColor;
        }

        private void MouseScrollStart(object sender, EventArgs e)
        {
            // A trackbar press on either panel opens one transaction, and the matching release
            // closes it. The per-step transactions in ModifyObjects during a drag happen while it
            // is open.
            if (PropertyModifier != null)
            {
                PropertyModifier.StartTransaction();
            }
        }

        private void MouseScrollFinish(object sender, EventArgs e)
        {
            if (PropertyModifier != null)
            {
                PropertyModifier.FinishTransaction("Changed Color");
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Label myRgbLabel;
        private System.Windows.Forms.TextBox myRgbValueLabel;
        private System.Windows.Forms.Label myOldRgbLabel;
        private System.Windows.Forms.TextBox myOldRgbValueLabel;
        private CColorPreview myOldColorPreview;
        private CColorPreview myColorPreview;
        private CColorSolidPanel mySolidPanel;
        private CColorAlphaPanel myAlphaPanel;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myRgbLabel = new System.Windows.Forms.Label();
            this.myRgbValueLabel = new System.Windows.Forms.TextBox();
            this.myOldRgbLabel = new System.Windows.Forms.Label();
            this.myOldRgbValueLabel = new System.Windows.Forms.TextBox();
            this.myOldColorPreview = new Node.Draw.CColorPreview();
            this.myColorPreview = new Node.Draw.CColorPreview();
            this.myAlphaPanel = new Node.Draw.CColorAlphaPanel();
            this.mySolidPanel = new Node.Draw.CColorSolidPanel();
            this.SuspendLayout();
            // 
            // myRgbLabel
            // 
            this.myRgbLabel.Location = new System.Drawing.Point(63, 2);
            this.myRgbLabel.Name = "myRgbLabel";
            this.myRgbLabel.Size = new System.Drawing.Size(36, 16);
            this.myRgbLabel.TabIndex = 2;
            this.myRgbLabel.Text = "RGB:";
            this.myRgbLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // myRgbValueLabel
            // 
            this.myRgbValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myRgbValueLabel.Location = new System.Drawing.Point(99, 2);
            this.myRgbValueLabel.Name = "myRgbValueLabel";
            this.myRgbValueLabel.ReadOnly = true;
            this.myRgbValueLabel.Size = new System.Drawing.Size(70, 13);
            this.myRgbValueLabel.TabIndex = 3;
            // 
            // myOldRgbLabel
            // 
            this.myOldRgbLabel.Location = new System.Drawing.Point(66, 18);
            this.myOldRgbLabel.Name = "myOldRgbLabel";
            this.myOldRgbLabel.Size = new System.Drawing.Size(33, 14);
            this.myOldRgbLabel.TabIndex = 4;
            this.myOldRgbLabel.Text = "OLD:";
            this.myOldRgbLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // myOldRgbValueLabel
            // 
            this.myOldRgbValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myOldRgbValueLabel.Location = new System.Drawing.Point(99, 18);
            this.myOldRgbValueLabel.Name = "myOldRgbValueLabel";
            this.myOldRgbValueLabel.ReadOnly = true;
            this.myOldRgbValueLabel.Size = new System.Drawing.Size(70, 13);
            this.myOldRgbValueLabel.TabIndex = 5;
            // 
            // myOldColorPreview
            // 
            this.myOldColorPreview.BackColor = System.Drawing.Color.White;
            this.myOldColorPreview.Color = System.Drawing.Color.Transparent;
            this.myOldColorPreview.ForeColor = System.Drawing.Color.Black;
            this.myOldColorPreview.Location = new System.Drawing.Point(34, 2);
            this.myOldColorPreview.Name = "myOldColorPreview";
            this.myOldColorPreview.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.myOldColorPreview.Size = new System.Drawing.Size(32, 28);
            this.myOldColorPreview.TabIndex = 1;
            this.myOldColorPreview.Click += new System.EventHandler(this.myOldColorPreview_Click);
            // 
            // myColorPreview
            // 
            this.myColorPreview.BackColor = System.Drawing.Color.White;
            this.myColorPreview.Color = System.Drawing.Color.Transparent;
            this.myColorPreview.ForeColor = System.Drawing.Color.Black;
            this.myColorPreview.Location = new System.Drawing.Point(2, 2);
            this.myColorPreview.Name = "myColorPreview";
            this.myColorPreview.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.myColorPreview.Size = new System.Drawing.Size(32, 28);
            this.myColorPreview.TabIndex = 0;
            // 
            // myAlphaPanel
            // 
            this.myAlphaPanel.Alpha = 1F;
            this.myAlphaPanel.Location = new System.Drawing.Point(167, 6);
            this.myAlphaPanel.Name = "myAlphaPanel";
            this.myAlphaPanel.Size = new System.Drawing.Size(151, 24);
            this.myAlphaPanel.TabIndex = 7;
            this.myAlphaPanel.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.myAlphaPanel.ValueChanged += new System.EventHandler(this.myAlphaPanel_ValueChanged);
            // 
            // mySolidPanel
            // 
            this.mySolidPanel.Location = new System.Drawing.Point(0, 33);
            this.mySolidPanel.Name = "mySolidPanel";
            this.mySolidPanel.Size = new System.Drawing.Size(317, 220);
            this.mySolidPanel.TabIndex = 6;
            this.mySolidPanel.ColorChanged += new System.EventHandler(this.mySolidPanel_ColorChanged);
            // 
            // CViewColorControl
            // 
            this.Controls.Add(this.myOldColorPreview);
            this.Controls.Add(this.myColorPreview);
            this.Controls.Add(this.myRgbValueLabel);
            this.Controls.Add(this.myRgbLabel);
            this.Controls.Add(this.myOldRgbLabel);
            this.Controls.Add(this.myOldRgbValueLabel);
            this.Controls.Add(this.myAlphaPanel);
            this.Controls.Add(this.mySolidPanel);
            this.Name = "CViewColorControl";
            this.Size = new System.Drawing.Size(318, 255);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
