/*
 * Static fields hold one shared switcher and configurator; until assigned, both are null.
 */
namespace RENRITIA.Interfaces
{
    public class Global
    {
        public static IDesignerSwitcher DesignerSwitcher;
        public static IDanteConfigurator DanteConfigurator;
    }
}
