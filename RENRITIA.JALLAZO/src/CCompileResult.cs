/*
 * Carries a compile's outcome: state, description, design bytes, preset byte arrays, and module
 * and link counts.
 */
using System.Collections.Generic;

namespace RENRITIA.JALLAZO
{
    public class CCompileResult
    {
        public CompileState State;
        public string Description;
        public byte[] DesignData;
        public List<byte[]> ListPresetData;
        public int ModulesCount;
        public int LinksCount;
    }
}
