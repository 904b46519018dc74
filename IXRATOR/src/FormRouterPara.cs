#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the router: its input and output counts, chosen as for the standard mixer.
    /// </summary>
    public class FormRouterPara : FormStandardPara
    {
        public FormRouterPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            Text = "Router";
        }
    }
}
