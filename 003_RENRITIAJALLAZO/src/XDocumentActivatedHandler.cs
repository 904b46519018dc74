using DevExpress.XtraTabbedMdi;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// This delegate type is raised when a tabbed MDI document is activated.
    /// </summary>
    public delegate void XDocumentActivatedHandler(object sender, XMdiTabPageDocumentEventArgs e);
}
