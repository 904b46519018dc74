#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /* 
     * 说明: [适用于DM8500]Level模块实现的接口
     */
    public interface ILevelModule
    {
        /// <summary>
        /// This is called with the level module that was added.
        /// </summary>
        void OnLevelModuleAdded(CModule module);

        void OnLevelModuleDeleted(CModule module);

        void OnLevelModuleChanged(CModule module);
    }
}
