
namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 在与前端窗体交互的过程中可能触发该事件的委托，该事件
    /// 不是由控制器的逻辑触发，而是由窗体控件的操作触发的
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eArgs"></param>
    public delegate void DelegateModuleAttrChanged(object sender, TModuleAttrChangedArgsJALLAZO eArgs);
}
