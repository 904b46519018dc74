using DevExpress.XtraTabbedMdi;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The mouse event arguments carry the clicked tab page.
    /// </summary>
    public delegate void XTabPageHeaderClickedHandler(object sender, XMdiTabPageMouseEventArgs e);
}
