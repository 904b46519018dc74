namespace RENRITIA.JALLAZO
{
    /*
     * [适用于DM8500]设计设备类型
     */
    public enum EnumDesignDeviceType
    {
        /// <summary>
        /// DM8000设备
        /// </summary>
        GALRELOR = 0,
        /// <summary>
        /// DM8500设备
        /// </summary>
        JALLAZO = 1,
    }
}
