/*
 * Presents a brush-property editor as a form by hosting one CBrushControl and forwarding each
 * property and both editing hooks to it, so the form keeps no brush state of its own. The control
 * is created in InitializeComponent, which the constructor runs, so every forwarding member relies
 * on that call having happened first.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Node.Draw
{
    [ToolboxItem(false)]
    public class CBrushForm : CPropertyForm
    {
        /// <summary>
        /// Created in InitializeComponent; all properties below read and write through it.
        /// </summary>
        private CBrushControl myPropertyControl;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Brush Brush
        {
            get { return myPropertyControl.Brush; }
            set { myPropertyControl.Brush = value; }
        }

        public CBrushControl BrushControl
        {
            get { return myPropertyControl; }
        }

   
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override CPropertyModifier PropertyModifier
        {
            get { return myPropertyControl.PropertyModifier; }
            set { myPropertyControl.PropertyModifier = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Property
        {
            get { return myPropertyControl.Property; }
            set { myPropertyControl.Property = value; }
        }

        public CPropertyModifierChoice PropertyChoice
        {
            get { return myPropertyControl.PropertyChoice; }
            set { myPropertyControl.PropertyChoice = value; }
        }

        public CBrushForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both CPropertyForm hooks delegate to the hosted control's methods of the same name.
        /// </summary>
        protected override void ModifyObjects()
        {
            myPropertyControl.ModifyObjects();
        }

        protected override void UpdateControl()
        {
            myPropertyControl.UpdateControl();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Starts the control with no view and PropertyChoice All; the 167x66 control placed at
        /// (6,4) fits the 174x70 client area, since 6+167=173 and 4+66=70.
        /// </summary>
        private void InitializeComponent()
        {
            this.myPropertyControl = new Node.Draw.CBrushControl();
            this.SuspendLayout();
            // 
            // myPropertyControl
            // 
            this.myPropertyControl.Location = new System.Drawing.Point(6, 4);
            this.myPropertyControl.Name = "myPropertyControl";
            this.myPropertyControl.PropertyChoice = Node.Draw.CPropertyModifierChoice.All;
            this.myPropertyControl.Size = new System.Drawing.Size(167, 66);
            this.myPropertyControl.TabIndex = 0;
            this.myPropertyControl.View = null;
            // 
            // CViewBrushForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(174, 70);
            this.Controls.Add(this.myPropertyControl);
            this.Name = "CViewBrushForm";
            this.Text = "Choose Brush Properties";
            this.Controls.SetChildIndex(this.myPropertyControl, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
