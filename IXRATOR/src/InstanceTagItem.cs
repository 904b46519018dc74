/*
 * Plain data holder pairing a module type and instance ID byte with a text tag.
 */
namespace IXRATOR
{
    /// <summary>
    /// 实例标识数据结构
    /// </summary>
    public class InstanceTagItem
    {
        public byte ModuleType;
        public byte InstanceID;
        public string InstanceTag;       
    }

}
