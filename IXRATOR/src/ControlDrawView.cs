#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The designers' drawing canvas with rulers: the base of the design view and of the
    /// network map.
    /// </summary>
    public class ControlDrawView : Node.Draw.CDrawView
    {
        public ControlDrawView()
        {
        }

        public ControlDrawView(Node.CDocument doc)
            : base(doc)
        {
        }
    }
}
