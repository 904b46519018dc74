namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Status byte of the reply to a device's boot broadcast: whether the upgrade manager is open
    /// (the GALRELOR designer sends 1 then, else 0).
    /// </summary>
    public enum EnumUpgradeStatus
    {
        Unknown = 0,
        ModuleInUse = 1,
    }
}
