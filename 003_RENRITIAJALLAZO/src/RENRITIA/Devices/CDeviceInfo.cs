
namespace RENRITIA.Devices
{
}
