using System.Windows.Forms;
using System.Xml;
using log4net;
using log4net.Config;

namespace RENRITIA.Utils
{
    public class Log
    {
        // Logger 
        public static ILog Logger = null;

        private static ILog InitLogger()
        {
            #region xmlstring

            string xmlstring = "<log4net>" +
                "<appender name=\"RollingFileAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
               "<lockingModel type=\"log4net.Appender.FileAppender+MinimalLock\"/>" +
                  "<file value=\"log\\dm.log\" />" +

                   "<appendToFile value=\"true\" />" +

                "<rollingStyle value=\"Composite\" />" +

                  "<staticLogFileName value=\"true\" />" +

                    "<PreserveLogFileNameExtension value=\"true\" />" +

              "<datePattern value=\"yyyyMMdd\" />" +


                "<layout type=\"log4net.Layout.PatternLayout\">" +
                    "<conversionPattern value=\"%date [%thread] %-5level - %message%newline\" />" +
               "</layout>" +
                "</appender>" +
                "<root>" +
                 "<level value=\"DEBUG\" />" +
                    "<appender-ref ref=\"RollingFileAppender\" />" +
                "</root>" +
                "</log4net>";

            #endregion 

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(xmlstring);
             XmlConfigurator.Configure(xmldoc.DocumentElement);

            return LogManager.GetLogger("");
        }

        public static void RunLogger()
        {
            StopLogger();
            Logger = InitLogger();
        }

        public static void StopLogger()
        {
            LogManager.Shutdown();
            Logger = null;
        }

        private static bool IsLogOn()
        {
            return true;
        }

        public static void Debug(object message) // DEBUG 
        {
            #if (DEBUG)
            if (Logger != null && IsLogOn())
                Logger.Debug(message);
            #endif
        }

        public static void Info(object message) // INFO
        {
            if (Logger != null && IsLogOn())
                Logger.Info(message);
        }

        public static void Warn(object message) // WARN 
        {
            if (Logger != null && IsLogOn())
                Logger.Warn(message);
        }

        public static void Error(object message) // ERROR 
        {
            if (Logger != null && IsLogOn())
                Logger.Error(message);
        }
    }

    public class CUser
    {
        public EnumPrivilege PrivilegeEnum;

        #region property
        public string UserName
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string Privilege
        {
            get
            {
                return PrivilegeEnum.ToString();
            }
        }
        #endregion


        public CUser(string userName, string password, EnumPrivilege privilege)
        {
            UserName = userName;
            Password = password;
            PrivilegeEnum = privilege;
        }

    }

    public class CNICRec
    {
        #region property
        public string Name
        {
            get;
            set;
        }

        public string IP
        {
            get;
            set;
        } 
        #endregion
    }
}
