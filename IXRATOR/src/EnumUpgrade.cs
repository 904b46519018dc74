namespace IXRATOR
{
    /// <summary>Status of the UPGRADE_REQUEST reply.</summary>
    public enum EnumUpgrade
    {
        Agree = 1,
    }

    /// <summary>Status of an UPGRADE_PART reply.</summary>
    public enum EnumSendFirmware
    {
        Agree = 1,
        Invalid = 2,
    }

    /// <summary>Status of DEVICE_STATUS after an upgrade; any other value means it failed.</summary>
    public enum EnumUpgradeState
    {
        Succeed = 1,
        Error = 2,
    }
}
