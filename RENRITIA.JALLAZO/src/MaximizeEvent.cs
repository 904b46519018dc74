/*
 * Event signature that carries only the sender and no event arguments.
 */
namespace RENRITIA.JALLAZO
{
    public delegate void MaximizeEvent(object sender);
}
