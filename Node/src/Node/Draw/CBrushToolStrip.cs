/*
 * Hosts a CBrushControl as a tool strip or status strip item, so brush properties can be edited
 * from a strip. A static helper builds the control because it has to exist before the base
 * constructor receives it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;

namespace Node.Draw
{
   [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class CBrushToolStrip : ToolStripControlHost
    {
        public CBrushControl BrushControl
        {
            get { return Control as CBrushControl; }
        }

        /// <summary>
        /// Setting a view also gives the control a new CPropertyModifier bound to that same view,
        /// keeping view and modifier paired.
        /// </summary>
        public virtual CView View
        {
            get
            {
                return BrushControl.View;
            }
            set
            {
                CBrushControl c = BrushControl;
                c.View = value;
                c.PropertyModifier = new CPropertyModifier() { View = value };
            }
        }

        /// <summary>
        /// Matches the 116x48 size the helper gives the hosted control with AutoSize turned off.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(116, 48);
            }
        }

        public CBrushToolStrip() : base(CreateControlInstance())
        {
            Name = "CViewBrushToolStrip";
        }

        #region Static helper methods

        static Control CreateControlInstance()
        {
            CBrushControl control = new CBrushControl();
            control.AutoSize = false;
            control.Size = new Size(116, 48);
            return control;
        }

        #endregion
    }
}
