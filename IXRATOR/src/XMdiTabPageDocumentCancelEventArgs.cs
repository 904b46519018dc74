using IXRATOR;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class XMdiTabPageDocumentCancelEventArgs
    {
        public XMdiTabPageDocument Document
        {
            get { return this.m_Document; }
        }
        public XMdiTabPageDocument OldDocument = null;
        /// <summary>
        /// A handler sets this to true to cancel the close of the form.
        /// </summary>
        public bool Cancel = false;
        /// <summary>
        /// Copied from the form's close event; a main-window MDI close never reaches here.
        /// </summary>
        public System.Windows.Forms.CloseReason CloseReason;
        public XMdiTabPageDocument m_Document = null;

        public XMdiTabPageDocumentCancelEventArgs(XMdiTabPageDocument oDocument)
        {
            this.m_Document = oDocument;
        }
    }
}
