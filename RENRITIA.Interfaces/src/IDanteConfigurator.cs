/*
 * Contract for a component that can exit and open a route form.
 */
using System.Windows.Forms;

namespace RENRITIA.Interfaces
{
    public interface IDanteConfigurator
    {
        void Exit();
        void OpenRouteForm();
    }

}
