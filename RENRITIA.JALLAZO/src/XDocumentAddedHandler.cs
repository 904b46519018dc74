using DevExpress.XtraTabbedMdi;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is added.
    /// </summary>
    public delegate void XDocumentAddedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
