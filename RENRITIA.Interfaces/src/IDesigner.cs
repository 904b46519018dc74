/*
 * Contract for a designer that can be opened and hidden.
 */
namespace RENRITIA.Interfaces
{
    public interface IDesigner
    {
        void OpenDesigner();
        void HideDesigner();
    }
}
