#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Renames a preset: the same fields as a new one.
    /// </summary>
    public class FormRenamePreset : FormNewPreset
    {
        public FormRenamePreset() : base("Rename Preset")
        {
        }
    }
}
