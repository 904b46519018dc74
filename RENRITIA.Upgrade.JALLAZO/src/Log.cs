/*
 * Sets up log4net from an XML string built in code and exposes static Debug/Info/Warn/Error
 * wrappers. Two daily-rolling file appenders hang off the root logger at DEBUG: one takes every
 * message, and the other keeps only ERROR through FATAL, so errors land in both files. RunLogger
 * must run before anything is written. Until then, and after StopLogger, the wrappers silently
 * drop messages because Logger is null.
 */
using System.Xml;
using log4net;
using log4net.Config;
using log4net.Appender;

namespace RENRITIA.Upgrade.JALLAZO
{
    public class Log
    {
        public static ILog Logger;

        private static ILog InitLogger()
        {
            string sConfig =
"<log4net>" +
    "<appender name=\"RollingFileAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
        "<file value=\"log\\dm.log\" />" +        
        "<appendToFile value=\"true\" />" +        
        "<rollingStyle value=\"Date\" />" +        
        "<datePattern value=\"yyyyMMdd\" />" +        
        "<layout type=\"log4net.Layout.PatternLayout\">" +            
            "<conversionPattern value=\"%date [%thread] %-5level - %message%newline\" />" +
        "</layout>" +
    "</appender>" +
    "<appender name=\"ErrRollingFileAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
        "<file value=\"log\\dm_err.log\" />" +        
        "<appendToFile value=\"true\" />" +        
        "<rollingStyle value=\"Date\" />" +        
        "<datePattern value=\"yyyyMMdd\" />" +        
        "<layout type=\"log4net.Layout.PatternLayout\">" +            
            "<conversionPattern value=\"%date [%thread] %-5level - %message%newline\" />" +
        "</layout>" +
		"<filter type=\"log4net.Filter.LevelRangeFilter\">" +
			"<levelMin value=\"ERROR\" />" +
			"<levelMax value=\"FATAL\" />" +
		"</filter>" +
    "</appender>" +
    "<root>" +
    "<level value=\"DEBUG\" />" +
    "<appender-ref ref=\"RollingFileAppender\" />" +
    "<appender-ref ref=\"ErrRollingFileAppender\" />" +
    "</root>" +
"</log4net>";
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(sConfig);
            // Configure reads the <log4net> element itself; the XmlDocument only serves to turn
            // the string into that element.
            XmlConfigurator.Configure(doc.DocumentElement);
            return LogManager.GetLogger("");
        }

        public static void RunLogger()
        {
            Logger = InitLogger();
        }
        public static void StopLogger()
        {
            // Shutdown flushes and closes the appenders. Clearing Logger afterwards turns later
            // wrapper calls into no-ops.
            LogManager.Shutdown();
            Logger = null;
        }

        public static void Debug(object message) { if (Logger != null) Logger.Debug(message); }
        public static void Info(object message) { if (Logger != null) Logger.Info(message); }
        public static void Warn(object message) { if (Logger != null) Logger.Warn(message); }
        public static void Error(object message) { if (Logger != null) Logger.Error(message); }
        
    }
}
