using System.Xml.Serialization;
using System.Xml.Schema;
using RENRITIA.Upgrade;
using System.Windows.Forms;
using System.Data.SqlClient;
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using log4net.Appender;
using RENRITIA.JALLAZO;
using RENRITIA.Upgrade.JALLAZO;
using RENRITIA.DrawLib;
using log4net;

namespace RENRITIA.JALLAZO
{
}
