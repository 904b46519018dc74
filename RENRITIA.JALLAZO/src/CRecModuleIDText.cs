/*
 * Wraps an optional module for display, exposing its ID and node text. When the module is null, 0
 * and "None" are used instead.
 */
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
    public class CRecModuleIDText
    {
        private CModule _Module;
        public CModule Module { get { return _Module; } }
        public int InstanceID { get { return (Module != null) ? Module.ID : 0; } }
        public string ModuleText { get { return (Module != null) ? Module.Node.Text : "None"; } }

        public CRecModuleIDText(CModule module)
        {
            _Module = module;
        }
    }
}
