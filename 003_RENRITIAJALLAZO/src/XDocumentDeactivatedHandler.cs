using DevExpress.XtraTabbedMdi;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is deactivated.
    /// </summary>
    public delegate void XDocumentDeactivatedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
