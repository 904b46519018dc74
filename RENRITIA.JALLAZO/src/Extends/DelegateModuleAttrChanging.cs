
namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 属性将要被改变时触发该事件的委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eArgs"></param>
    public delegate void DelegateModuleAttrChanging(object sender, TModuleAttrChangedArgsJALLAZO eArgs);
}
