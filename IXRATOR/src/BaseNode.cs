using System;
using System.Drawing;
using System.Drawing.Text;

using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Base for designer nodes. Marked serializable so the node and its fields can go through
    /// binary serialization with the rest of a diagram.
    /// </summary>
    [Serializable]
    public class BaseNode : UnitNode
    {
        public bool Highlight;
        public Color BorderColor;
        public NodeAppearance Appearance;

        public Color HighlightBorderColor = Color.Yellow;

        public BaseNode(String text, int nLeftPort, int nRightPort, int nTopPort, int nBottomPort)
        {
            Initialize(text, nLeftPort, nRightPort, nTopPort, nBottomPort);
            this.Appearance = new NodeAppearance(this);
        }

        /// <summary>
        /// Copy
        /// </summary>
        public override CObject CopyObject(CCopyDictionary env)
        {
            BaseNode node = (BaseNode)(base.CopyObject(env));
            // The base copy may yield null, so only a non-null copy gets an appearance.
            if (node != null)
            {
                // Gives the copy its own appearance bound to the copy, rather than one still
                // pointing at the source node.
                node.Appearance = new NodeAppearance(node);
            }

            return node;
        }
    }
}
