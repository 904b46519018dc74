/*
 * Shows a color swatch that, when clicked, pops up a CColorForm next to itself to edit the color.
 * The form is created once inside this control and is then shown and hidden. Every color and
 * property-target setting here only forwards to that form, which forwards in turn to its
 * CColorControl, so the swatch and the popup share one state. When the inner control's color
 * changes, the swatch repaints to match. When the popup loses activation, its current color
 * becomes the new OldColor and the popup hides, and ModifyObjects writes the color to the
 * PropertyModifier inside one transaction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Node.Draw
{
    /**************************************************************************
     * Displays a preview of a color. On clicking, it displays the color picker
     * widget.
     **************************************************************************/
    [ToolboxItem(true)]
    class CColorButton : CPropertyUserControl
    {
        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------


        public Color Color
        {
            get
            {
                return myColorForm.Color;
            }
            set
            {
                myColorForm.Color = value;
            }
        }

        public Color OldColor
        {
            get
            {
                return myColorForm.OldColor;
            }
            set
            {
                myColorForm.OldColor = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Property
        {
            get
            {
                return myColorForm.Property;
            }
            set
            {
                myColorForm.Property = value;
            }
        }
        public CPropertyModifierPart PropertyPart
        {
            get
            {
                return myColorForm.PropertyPart;
            }
            set
            {
                myColorForm.PropertyPart = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CPropertyModifierChoice PropertyChoice
        {
            get
            {
                return myColorForm.PropertyChoice;
            }
            set
            {
                myColorForm.PropertyChoice = value;
            }
        }

        /// <summary>
        /// Gives access to popup settings that this class does not forward, such as SolidOnly.
        /// </summary>
        public CColorForm ColorForm
        {
            get
            {
                return myColorForm;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override CPropertyModifier PropertyModifier
        {
            get
            {
                return myColorForm.PropertyModifier;
            }
            set
            {
                myColorForm.PropertyModifier = value;
            }
        }


        public CColorButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            myColorForm.ColorControl.ColorChanged += new EventHandler(ColorControl_ColorChanged);
            myColorForm.Deactivate += new EventHandler(myColorForm_Deactivate);

            SizeChanged += new EventHandler(CColorButton_SizeChanged);

            // A manual start position lets myButton_Click place the popup at its own computed
            // Location.
            myColorForm.StartPosition = FormStartPosition.Manual;
        }

        public override void ModifyObjects()
        {
            // Skips when there is no modifier, while a refresh is in progress, or when the control
            // is disabled or hidden.
            if (PropertyModifier == null || IsUpdating || !Enabled || !Visible)
            {
                return;
            }

            // Brackets the single property write in a transaction under the given description.
            PropertyModifier.StartTransaction();
            PropertyModifier.ModifyProperty(Property, PropertyPart, PropertyChoice, Color);
            PropertyModifier.FinishTransaction("modified color properties");
        }

        private void myButton_Click(object sender, EventArgs e)
        {
            // The position is recomputed from the popup and this control each time it opens, so it
            // follows the control if the control has moved.
            myColorForm.Location = GetDropdownLocation(myColorForm, this);
            myColorForm.Show();
        }

        private void myColorForm_Deactivate(object sender, EventArgs e)
        {
            // Deactivation acts as the commit point: the color left in the popup becomes the
            // baseline shown as OldColor the next time.
            OldColor = Color;
            myColorForm.Hide();
        }

        private void ColorControl_ColorChanged(object sender, EventArgs e)
        {
            // Copies the color from the form rather than from the sender, which reads the same
            // state.
            myColorPreview.Color = myColorForm.Color;
        }

        private void CColorButton_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the swatch filling the whole control after every resize.
            myColorPreview.Size = Size;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        CColorForm myColorForm;
        private CColorPreview myColorPreview;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myColorPreview = new Node.Draw.CColorPreview();
            this.myColorForm = new Node.Draw.CColorForm();
            this.SuspendLayout();
            // 
            // myColorPreview
            // 
            this.myColorPreview.BackColor = System.Drawing.Color.White;
            this.myColorPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myColorPreview.Color = System.Drawing.Color.White;
            this.myColorPreview.ForeColor = System.Drawing.Color.Black;
            this.myColorPreview.Location = new System.Drawing.Point(0, 0);
            this.myColorPreview.Name = "myColorPreview";
            this.myColorPreview.Size = new System.Drawing.Size(48, 24);
            this.myColorPreview.TabIndex = 1;
            this.myColorPreview.Text = "myColorPreview";
            this.myColorPreview.Click += new System.EventHandler(this.myButton_Click);
            // 
            // myColorForm
            // 
            this.myColorForm.Color = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.myColorForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.myColorForm.ControlBox = false;
            this.myColorForm.Location = new System.Drawing.Point(0, 0);
            this.myColorForm.Name = "myColorForm";
            this.myColorForm.OldColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.myColorForm.PropertyPart = CPropertyModifierPart.Color;
            this.myColorForm.ShowInTaskbar = false;
            this.myColorForm.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.myColorForm.View = null;
            this.myColorForm.Visible = false;
            // 
            // CViewColorButton
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.myColorPreview);
            this.Name = "CViewColorButton";
            this.Size = new System.Drawing.Size(51, 27);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
