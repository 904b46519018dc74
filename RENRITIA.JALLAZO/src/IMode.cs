#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Implementers refresh their controls when the mode changes.
    /// </summary>
    public interface IMode
    {
        void UpdateUIForMode();
    }
}
