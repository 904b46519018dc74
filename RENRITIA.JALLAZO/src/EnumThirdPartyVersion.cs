namespace RENRITIA.JALLAZO
{
    /*
     * [适用于DM8500]第三方控制版本
     */
    public enum EnumThirdPartyVersion
    {
        /// <summary>
        /// 不使用第三方控制
        /// </summary>
        None=0x00,
        /// <summary>
        /// GALRELOR-V1第三方控制
        /// </summary>
        GALRELOR = 0x01,
        /// <summary>
        /// JALLAZO-V2第三方控制
        /// </summary>
        JALLAZO = 0x02,
    }
}
