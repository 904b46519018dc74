using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.Utils;


#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class ControlDesign : UserControl
    {
        /// <summary>
        /// Set only by InitializeComponent, which docks it to fill this control; it stays null
        /// until the constructor has run.
        /// </summary>
        public ControlDesignView DesignView;

        public ControlDesign()
        {
            InitializeComponent();
        }

        #region Controls


        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must run even when components is null, since the base call disposes child controls
            // such as DesignView.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Node.Draw.CRulerCursor crulercursor1 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor crulercursor2 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor crulercursor3 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor crulercursor4 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor crulercursor5 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor crulercursor6 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor crulercursor7 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor crulercursor8 = new Node.Draw.CRulerCursor();
            this.DesignView = new ControlDesignView();
            this.SuspendLayout();
            // 
            // DesignView
            // 
            this.DesignView.ArrowMoveLarge = 10F;
            this.DesignView.ArrowMoveSmall = 1F;
            this.DesignView.BackColor = System.Drawing.Color.White;
            this.DesignView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            crulercursor1.BackColor = System.Drawing.Color.White;
            crulercursor1.ForeColor = System.Drawing.Color.Blue;
            crulercursor1.Height = 22;
            crulercursor1.Size = new System.Drawing.Size(1, 22);
            crulercursor1.Value = 0D;
            crulercursor1.Width = 1;
            this.DesignView.BottomObjectCursor = crulercursor1;
            this.DesignView.BoundingHandlePenWidth = 32.40395F;
            this.DesignView.ContextClickSingleSelection = false;
            this.DesignView.DisableKeys = Node.CViewDisableKeys.None;
            this.DesignView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DesignView.DragsRealtime = true;
            this.DesignView.ExternalDragDropsOnEnter = true;
            crulercursor2.BackColor = System.Drawing.Color.White;
            crulercursor2.ForeColor = System.Drawing.Color.Blue;
            crulercursor2.Height = 22;
            crulercursor2.Size = new System.Drawing.Size(1, 22);
            crulercursor2.Value = 0D;
            crulercursor2.Width = 1;
            this.DesignView.HorizontalCenterObjectCursor = crulercursor2;
            crulercursor3.BackColor = System.Drawing.Color.White;
            crulercursor3.ForeColor = System.Drawing.Color.Blue;
            crulercursor3.Height = 22;
            crulercursor3.Size = new System.Drawing.Size(1, 22);
            crulercursor3.Value = 0D;
            crulercursor3.Width = 1;
            this.DesignView.HorizontalRulerMouseCursor = crulercursor3;
            this.DesignView.IsDocumentChanged = true;
            crulercursor4.BackColor = System.Drawing.Color.White;
            crulercursor4.ForeColor = System.Drawing.Color.Blue;
            crulercursor4.Height = 22;
            crulercursor4.Size = new System.Drawing.Size(1, 22);
            crulercursor4.Value = 0D;
            crulercursor4.Width = 1;
            this.DesignView.LeftObjectCursor = crulercursor4;
            this.DesignView.Location = new System.Drawing.Point(0, 0);
            this.DesignView.Name = "DesignView";
            this.DesignView.NoFocusSelectionColor = System.Drawing.Color.Chartreuse;
            this.DesignView.PortGravity = 10F;
            crulercursor5.BackColor = System.Drawing.Color.White;
            crulercursor5.ForeColor = System.Drawing.Color.Blue;
            crulercursor5.Height = 22;
            crulercursor5.Size = new System.Drawing.Size(1, 22);
            crulercursor5.Value = 0D;
            crulercursor5.Width = 1;
            this.DesignView.RightObjectCursor = crulercursor5;
            this.DesignView.SelectInRectangleStyle = Node.CPickInRectangleStyle.FullTouch | Node.CPickInRectangleStyle.PickLinks | Node.CPickInRectangleStyle.IncludeInnerAttachedLinks;
            this.DesignView.Size = new System.Drawing.Size(150, 150);
            this.DesignView.TabIndex = 0;
            this.DesignView.Text = "controlDrawView1";
            crulercursor6.BackColor = System.Drawing.Color.White;
            crulercursor6.ForeColor = System.Drawing.Color.Blue;
            crulercursor6.Height = 22;
            crulercursor6.Size = new System.Drawing.Size(1, 22);
            crulercursor6.Value = 0D;
            crulercursor6.Width = 1;
            this.DesignView.TopObjectCursor = crulercursor6;
            crulercursor7.BackColor = System.Drawing.Color.White;
            crulercursor7.ForeColor = System.Drawing.Color.Blue;
            crulercursor7.Height = 22;
            crulercursor7.Size = new System.Drawing.Size(1, 22);
            crulercursor7.Value = 0D;
            crulercursor7.Width = 1;
            this.DesignView.VerticalCenterObjectCursor = crulercursor7;
            crulercursor8.BackColor = System.Drawing.Color.White;
            crulercursor8.ForeColor = System.Drawing.Color.Blue;
            crulercursor8.Height = 22;
            crulercursor8.Size = new System.Drawing.Size(1, 22);
            crulercursor8.Value = 0D;
            crulercursor8.Width = 1;
            this.DesignView.VerticalRulerMouseCursor = crulercursor8;
            // 
            // ControlDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DesignView);
            this.Name = "ControlDesign";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }

}
