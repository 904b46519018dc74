/*
 * A serializable unit node with highlight state and border colors, whose constructor sets up its
 * ports through Initialize and then shows small labels H, MH, LM and L on the first four
 * right-side ports.
 */
namespace JALLAZO
{
    using Node;
    using System;
    using System.Drawing;

    [Serializable]
    public class BaseNodeTest : UnitNode
    {
        public bool Highlight;
        public Color BorderColor;
        public Color HighlightBorderColor = Color.Yellow;

        /// <summary>
        /// Indexes right ports 0 to 3 directly, so Initialize must have produced at least four of
        /// them.
        /// </summary>
        public BaseNodeTest(string text, int nLeftPort, int nRightPort, int nTopPort, int nBottomPort)
        {
            this.Initialize(text, nLeftPort, nRightPort, nTopPort, nBottomPort);
            UnitNodePortLabel label = base.RightPorts[0].Label;
            label.Visible = true;
            label.Text = "H";
            label.FontSize = 8f;
            label = base.RightPorts[1].Label;
            label.Visible = true;
            label.Text = "MH";
            label.FontSize = 8f;
            label = base.RightPorts[2].Label;
            label.Visible = true;
            label.Text = "LM";
            label.FontSize = 8f;
            label = base.RightPorts[3].Label;
            label.Visible = true;
            label.Text = "L";
            label.FontSize = 8f;
        }

        public override CObject CopyObject(CCopyDictionary env)
        {
            // Returns the base copy cast to this type, so a copy of any other type throws
            // InvalidCastException.
            return (BaseNodeTest) base.CopyObject(env);
        }
    }
}
