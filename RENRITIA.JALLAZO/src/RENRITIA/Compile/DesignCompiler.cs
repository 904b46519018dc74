#if JALLAZO
using RENRITIA.JALLAZO;
#else
using IXRATOR;
#endif
using RENRITIA.Utils;

namespace RENRITIA.Compile
{
    /// <summary>
    /// Empty base type for device-specific design compilers.
    /// </summary>
    public class DesignCompiler
    {       
        
    }
}
