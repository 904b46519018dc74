using DevExpress.XtraTabbedMdi;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is removed.
    /// </summary>
    public delegate void XDocumentRemovedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
