using RENRITIA.StatusUpdate;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The JALLAZO designer's part of the design canvas (the shared part is in 002): the device
    /// type the design is for, the status updates its open editors subscribe to, and the check
    /// before one more command string module.
    /// </summary>
    public partial class ControlDesignView
    {
        public EnumDesignDeviceType DesignDeviceType;
        public CStatusUpdateCenter StatusUpdateCenter = new CStatusUpdateCenter();

        /// <summary>
        /// Whether one more command string module may be added; the code sets no limit.
        /// </summary>
        public bool CanAddCommandString(object arg)
        {
            return true;
        }
    }
}
