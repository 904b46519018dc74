#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The sender is the object that was minimized.
    /// </summary>
    public delegate void MinimizeEvent(object sender);
}
