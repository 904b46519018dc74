using DevExpress.XtraTabbedMdi;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is activated.
    /// </summary>
    public delegate void XDocumentActivatedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
