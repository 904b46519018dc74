using DevExpress.XtraTabbedMdi;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The cancel event arguments allow a handler to stop the document from closing.
    /// </summary>
    public delegate void XDocumentClosingHandler(object sender, XMdiTabPageDocumentCancelEventArgs e);
}
