using System.Windows.Forms;
using DevExpress.XtraTabbedMdi;
using System.Drawing;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Describes a mouse-up on a tab header, with the page, its document and the raw mouse
    /// arguments.
    /// </summary>
    public class XMdiTabPageMouseEventArgs
    {
        public XMdiTabPageDocument Document
        {
            get { return this.m_Document; }
        }
        public XtraMdiTabPage Page
        {
            get { return this.m_MdiTabPage; }
        }
        public MouseEventArgs MouseEventArgs
        {
            get { return this.m_MouseEventArgs; }
        }
        XMdiTabPageDocument m_Document = null;
        XtraMdiTabPage m_MdiTabPage = null;
        MouseEventArgs m_MouseEventArgs = null;

        /// <summary>
        /// Stays Point.Empty when the tab control has no owner control. Otherwise it holds the
        /// screen point shifted up by the tab header height.
        /// </summary>
        public Point ScreenMouseLocation = Point.Empty;

        public XMdiTabPageMouseEventArgs(XtraMdiTabPage oMdiTabPage, XMdiTabPageDocument oDocument, MouseEventArgs eMouseEventArgs)
        {
            this.m_MdiTabPage = oMdiTabPage;
            this.m_Document = oDocument;
            this.m_MouseEventArgs = eMouseEventArgs;
        }
    }
}
