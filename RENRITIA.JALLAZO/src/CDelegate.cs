using System.Windows.Forms;
using log4net;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Groups the delegate types used to pass callbacks.
    /// </summary>
    public class CDelegate
    {
        public delegate void delegateV0();
        public delegate void delegateV1I(int status);
        public delegate void delegateV1S(string s);
        public delegate void delegateV1DeviceRec(CDeviceRec rec);
        public delegate void delegateV1DeviceInfo(CDeviceInfo devInfo);
        public delegate void delegateV1PresetRec(CPresetRec preset);
        public delegate void delegateV1Client(CClient client);
        public delegate ControlDesignView delegateControlDesignView1Client(CClient client);
        public delegate void delegateV2II(int p1, int p2);
        public delegate void delegateV2IEnumProgressCmd(int status, EnumProgressCmd progressCmd);
        public delegate void delegateV2IS(int percent,string status);
        public delegate void delegateV3III(int p1, int p2, int p3);

        public delegate void delegateV2ClientEnumAction(CClient client, EnumAction actionType);
        public delegate void delegateV2ClientI(CClient client, int status);
             
    }
}
