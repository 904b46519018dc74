namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// Groups the delegate types used to pass callbacks.
    /// </summary>
    public class CDelegate
    {
        public delegate void delegateV1I(int status);
        public delegate void delegateV1S(string s);
        public delegate void delegateV1DeviceRec(CDeviceRec rec);
        public delegate void delegateV1DeviceInfo(CDeviceInfo devInfo);
        public delegate void delegateV2II(int p1, int p2);
        public delegate void delegateV2IEnumProgressCmd(int status, EnumProgressCmd progressCmd);
        public delegate void delegateV2IS(int percent, string status);
    }
}
