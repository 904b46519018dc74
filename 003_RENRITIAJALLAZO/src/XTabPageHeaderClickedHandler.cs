using DevExpress.XtraTabbedMdi;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The mouse event arguments carry the clicked tab page.
    /// </summary>
    public delegate void XTabPageHeaderClickedHandler(object sender, XMdiTabPageMouseEventArgs e);
}
