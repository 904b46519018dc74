using DevExpress.XtraTabbedMdi;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The cancel event arguments allow a handler to stop the document from closing.
    /// </summary>
    public delegate void XDocumentClosingHandler(object sender, XMdiTabPageDocumentCancelEventArgs e);
}
