using Node.Draw;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The designers' drawing view with rulers: the base of the design canvas (ControlDesignView)
    /// and of the device map (ControlDeviceView).
    /// </summary>
    public class ControlDrawView : CDrawView
    {
    }
}
