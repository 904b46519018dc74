using RENRITIA.JALLAZO;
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
