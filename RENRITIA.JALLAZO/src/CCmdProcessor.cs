using RENRITIA.JALLAZO.Net.Cmd;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The forms this designer shares with the GALRELOR one (download, upload, presets, users,
    /// device settings) reach a device through Client.CmdProcessor, one object that sends and
    /// takes the replies. This designer's client sends through CmdSender and takes the replies in
    /// CmdHandler; CmdProcessor hands those forms' calls to the two.
    /// </summary>
    public class CCmdProcessor
    {
        private readonly CClient m_Client;

        public CCmdProcessor(CClient client)
        {
            m_Client = client;
        }

        private CCmdSender Sender { get { return m_Client.CmdSender; } }
        private CCmdHandler Handler { get { return m_Client.CmdHandler; } }

        public CDelegate.delegateV1I DownloadConfirmCallback { get { return Handler.DownloadConfirmCallback; } set { Handler.DownloadConfirmCallback = value; } }
        public CDelegate.delegateV1I DownloadDesignReplyCallback { get { return Handler.DownloadDesignReplyCallback; } set { Handler.DownloadDesignReplyCallback = value; } }
        public CDelegate.delegateV3III DownloadPresetReplyCallback { get { return Handler.DownloadPresetReplyCallback; } set { Handler.DownloadPresetReplyCallback = value; } }
        public CDelegate.delegateV0 DownloadDeviceReadyCallback { get { return Handler.DownloadDeviceReadyCallback; } set { Handler.DownloadDeviceReadyCallback = value; } }
        public CDelegate.delegateV0 UploadDesignCallback { get { return Handler.UploadDesignCallback; } set { Handler.UploadDesignCallback = value; } }
        public CDelegate.delegateV2II UploadPresetCallback { get { return Handler.UploadPresetCallback; } set { Handler.UploadPresetCallback = value; } }
        public CDelegate.delegateV2II PresetCallback { get { return Handler.PresetCallback; } set { Handler.PresetCallback = value; } }
        public CDelegate.delegateV2IEnumProgressCmd SetProgressCallback { get { return Handler.SetProgressCallback; } set { Handler.SetProgressCallback = value; } }

        public int SendDownloadRequest(int len) { return Sender.SendDownloadRequest(len); }
        public int SendDownloadDesign(byte[] data) { return Sender.SendDownloadDesign(data); }
        public int SendDownloadPreset(byte[] data) { return Sender.SendDownloadPreset(data); }
        public int SendUploadRequest() { return Sender.SendUploadRequest(); }
        public int SendAttr(byte moduleType, byte instanceID, short attrTypeId, DT dataType, object val) { return Sender.SendAttr(moduleType, instanceID, attrTypeId, dataType, val); }
        public int SendStatusOpen(EnumModuleType moduleType, int instanceID, EnumAttrType attrType) { return Sender.SendStatusOpen(moduleType, instanceID, attrType); }
        public int SendAddPreset(byte[] presetInfo) { return Sender.SendAddPreset(presetInfo); }
        public int SendSavePreset(byte[] presetInfo) { return Sender.SendSavePreset(presetInfo); }
        public int SendDeletePreset(short nPresetID) { return Sender.SendDeletePreset(nPresetID); }
        public int SendRecallPreset(short nPresetID) { return Sender.SendRecallPreset(nPresetID); }
        public int SendReboot() { return Sender.SendReboot(); }
        public int SendSetName(string name, string desc) { return Sender.SendSetName(name, desc); }
        public int SendSetIP(byte[] ip, byte[] mask, byte[] gateway, bool isAuto) { return Sender.SendSetIP(ip, mask, gateway, isAuto); }
        /// <summary>The device keeps the third-party command version it has.</summary>
        public int SendSetPortInfo(int baudrate, EnumSerialPortUsage usage) { return Sender.SendSetPortInfo(baudrate, usage, m_Client.ThirdPartyVersion); }
        public int SendSetProtect(bool enable, string password) { return Sender.SendSetProtect(enable, password); }
        public int SendValidateUser(string userName, string password) { return Sender.SendValidateUser(userName, password); }
        public int SendAddUser(string userName, string password, byte privilege, string adminPwd) { return Sender.SendAddUser(userName, password, privilege, adminPwd); }
        public int SendDelUser(string userName, string adminPwd) { return Sender.SendDelUser(userName, adminPwd); }
        public int SendChangePwd(string userName, string password, string passwordNew) { return Sender.SendChangePwd(userName, password, passwordNew); }
        public int SendChangePrivilege(string userName, byte privilege, string adminPwd) { return Sender.SendChangePrivilege(userName, privilege, adminPwd); }
        public int SendResetPwd(string userName, string password, string adminPwd) { return Sender.SendResetPwd(userName, password, adminPwd); }
    }
}
