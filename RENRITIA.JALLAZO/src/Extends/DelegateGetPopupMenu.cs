namespace RENRITIA.JALLAZO.Extends
{



    /// <summary>
    /// 获取弹出菜单时触发该事件的委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eArgs"></param>
    public delegate void DelegateGetPopupMenu(object sender, TGetPopupMenuArgs eArgs);
}
