#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]进度命令
     */
    public enum EnumProgressCmd
    {
        /// <summary>
        /// Only Unknown is explicit. The rest count up from 1, so SetDeviceName = 1 and
        /// Set_SSH_3rd_Party = 16, and appending at the end keeps the existing values.
        /// </summary>
        Unknown = 0x00,
        SetDeviceName,
        SetInternalIP,
        Reboot,
        SetFactoryInfo,
        SetProtection,
        AddUser,
        DelUser,
        ChangePwd,
        ResetPwd,
        ResetAdminPwd,
        ChangeUserPrivilege,
        ValidateUser,
        RestoreFactoryDefaults,
        SetPortInfo,
        Set_Telnet_3rd_Party,
        Set_SSH_3rd_Party
    };
}
