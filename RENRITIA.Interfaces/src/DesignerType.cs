/*
 * Names the two kinds of designer that can be registered and switched.
 */
namespace RENRITIA.Interfaces
{
    public enum DesignerType
    {
        GALRELOR,
        JALLAZO
    }
}
