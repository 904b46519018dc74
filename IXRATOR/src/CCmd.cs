/*
 * Carries one value to send for an attribute of a module instance, with flags and timing fields
 * that track whether and when it was sent.
 */
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using Node.Comm;

namespace IXRATOR
{
    public class CCmd
    {
        public     CModule Module;
        public     EnumModuleType ModuleType;
        public     int InstanceId = 0;
        public     int AttrType;
        public     DT DataType;
        public     object Value = null;
        public     bool SendImmediately = false;
        public     bool IsSent = false;
        public     int SendInterval = AppSettings.VALUE_SEND_INTERVAL;
        public     int SentTime = int.MinValue;

        public CCmd()
        {
            SendImmediately = false;
            IsSent = false;
            // The constructor runs after the field initializers, so a new command starts with
            // SentTime at int.MinValue + 1.
            SentTime = int.MinValue + 1;
        }

    }
}
