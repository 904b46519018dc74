namespace RENRITIA.JALLAZO.DevGridOp
{
    /*
     * 说明: 菜单操作的委托回调
     */
    public delegate void GridPopupMenuHandler(object sender, CGridPopupMenuArgs e);
}
