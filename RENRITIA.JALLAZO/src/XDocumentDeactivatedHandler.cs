using DevExpress.XtraTabbedMdi;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is deactivated.
    /// </summary>
    public delegate void XDocumentDeactivatedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
