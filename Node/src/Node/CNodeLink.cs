/*
 * A link preset to blue with an arrowhead on its To end, sized by the three arrow values.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Node
{
    public class CNodeLink : CLink
    {
        public CNodeLink()
            : base()
        {
            this.PenColor = Color.Blue;
            this.ToArrow = true;
            this.ToArrowLength = 8;
            this.ToArrowShaftLength = 6;
            this.ToArrowWidth = 5;

        }
    }
}
