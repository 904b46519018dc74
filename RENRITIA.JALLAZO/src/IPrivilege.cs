/*
 * Implementers refresh their UI through one parameterless method, UpdateUIForPrivilege.
 */
namespace RENRITIA.JALLAZO
{
    public interface IPrivilege
    {
        void UpdateUIForPrivilege();
    }
}
