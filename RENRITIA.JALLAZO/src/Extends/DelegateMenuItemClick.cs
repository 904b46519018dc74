using DevExpress.XtraBars;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 单击菜单条目时响应的委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eArgs"></param>
    public delegate void DelegateMenuItemClick(object sender, TMenuItemClickArgs eArgs);
}
