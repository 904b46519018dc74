#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]进度命令结果
     */
    public enum EnumProgressCmdResult
    {
        /// <summary>
        /// None is 99 rather than 2, so it cannot be confused with a new result appended after
        /// Fail.
        /// </summary>
        Success,
        Fail,
        /// <summary>Deleting a user the device doesn't know (GALRELOR device protection).</summary>
        ErrNoSuchUser,
        /// <summary>The admin password given with a user command is wrong.</summary>
        AdminPwdErr,
        None = 99
    }
}
