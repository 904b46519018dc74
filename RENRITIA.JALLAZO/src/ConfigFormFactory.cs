using System.Windows.Forms;
using RENRITIA.Interfaces;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
}
