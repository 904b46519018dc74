using DevExpress.XtraTabbedMdi;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is removed.
    /// </summary>
    public delegate void XDocumentRemovedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
