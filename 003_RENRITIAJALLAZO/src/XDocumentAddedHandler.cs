using DevExpress.XtraTabbedMdi;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is added.
    /// </summary>
    public delegate void XDocumentAddedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
