#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class XMdiTabPageDocumentEventArgs
    {
        public XMdiTabPageDocument Document
        {
            get { return this.m_Document; }
        }
        /// <summary>
        /// Filled in by ActiveXDocumentChanged, which currently always leaves it null.
        /// </summary>
        public XMdiTabPageDocument OldDocument = null;
        public XMdiTabPageDocument m_Document = null;

        public XMdiTabPageDocumentEventArgs(XMdiTabPageDocument oDocument)
        {
            this.m_Document = oDocument;
        }
    }
}
