/*
 * Contract for registering designers by type, switching to one, and choosing a type under an owner
 * window.
 */
using System.Windows.Forms;

namespace RENRITIA.Interfaces
{
    public interface IDesignerSwitcher
    {
        void Add(DesignerType designerType, IDesigner designer);

        void SwitchToDesigner(DesignerType designerType);

        DesignerType ChooseDesignerType(IWin32Window owner);
    }
}
