using System.Xml.Serialization;

namespace RENRITIA.JALLAZO
{
}
