#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]变化类型
     */
    public enum EnumChangedType
    {
        /// <summary>
        /// 增加设备,比如添加新文档
        /// </summary>
        DeviceAdded,
        /// <summary>
        /// 删除设备,比如删除已经打开的文档
        /// </summary>
        DeviceRemoved,
        /// <summary>
        /// 设备属性修改,比如名字被修改
        /// </summary>
        DevicePropertiesChanged,
        /// <summary>
        /// 删除所有设备,通常为关闭所有打开的文档
        /// </summary>
        AllDevicesRemoved
    }
}
