/*
 * Hosts one CColorControl in a form, so the picker can be shown as a floating dropdown. Every
 * property here reads or writes the same property on that control, so the form keeps no color
 * state of its own. Its ModifyObjects and UpdateControl overrides forward to the control's
 * versions.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Node.Draw
{
    /**************************************************************************
     * Color picker widget with dropdown. This is so that clients can easily
     * implement direct edit without worrying about size constraints.
     **************************************************************************/
    [ToolboxItem(false)]
    public class CColorForm : CPropertyForm
    {
        public Color Color
        {
            get
            {
                return myPropertyControl.Color;
            }
            set
            {
                myPropertyControl.Color = value;
            }
        }

        public Color OldColor
        {
            get
            {
                return myPropertyControl.OldColor;
            }
            set
            {
                myPropertyControl.OldColor = value;
            }
        }

        /// <summary>
        /// Forwarded to the control; true hides the alpha panel and keeps colors fully opaque.
        /// </summary>
        [DefaultValue(false)]
        public bool SolidOnly
        {
            get
            {
                return myPropertyControl.SolidOnly;
            }
            set
            {
                myPropertyControl.SolidOnly = value;
            }
        }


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

        public CPropertyModifierPart PropertyPart
        {
            get
            {
                return myPropertyControl.PropertyPart;
            }
            set
            {
                myPropertyControl.PropertyPart = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// Gives direct access to the hosted control, for example to subscribe to its ColorChanged
        /// event.
        /// </summary>
        public CColorControl ColorControl
        {
            get
            {
                return myPropertyControl;
            }
        }


        /// <summary>
        /// Assigning the modifier here hands it to the hosted control, and the control uses it to
        /// read and write the model.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override CPropertyModifier PropertyModifier
        {
            get
            {
                return myPropertyControl.PropertyModifier;
            }
            set
            {
                myPropertyControl.PropertyModifier = value;
            }
        }

        public CColorForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Forwarding means writes are still subject to the control's own checks on the modifier,
        /// on updating, and on enabled and visible state.
        /// </summary>
        protected override void ModifyObjects()
        {
            myPropertyControl.ModifyObjects();
        }

        /// <summary>
        /// Forwarded read; the control skips it when it has no modifier, is already updating, or is
        /// disabled.
        /// </summary>
        protected override void UpdateControl()
        {
            myPropertyControl.UpdateControl();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        CColorControl myPropertyControl;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myPropertyControl = new Node.Draw.CColorControl();
            this.SuspendLayout();
            // 
            // myPropertyControl
            // 
            this.myPropertyControl.Location = new System.Drawing.Point(4, 4);
            this.myPropertyControl.Name = "myPropertyControl";
            this.myPropertyControl.Size = new System.Drawing.Size(320, 256);
            this.myPropertyControl.TabIndex = 0;
            // 
            // CViewColorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(326, 263);
            this.Controls.Add(this.myPropertyControl);
            this.Name = "CViewColorForm";
            this.Controls.SetChildIndex(this.myPropertyControl, 0);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
