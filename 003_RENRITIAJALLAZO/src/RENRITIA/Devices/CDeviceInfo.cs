using RENRITIA.Common.Utility;

namespace RENRITIA.Devices
{
}
