using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
}
