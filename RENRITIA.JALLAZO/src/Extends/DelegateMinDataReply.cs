namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 小数据包回复时触发该事件的委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="processID"></param>
    /// <param name="nTotalPackageCount"></param>
    /// <param name="nPackageID"></param>
    public delegate void delegateMinDataReply(
        object sender,
        MyProcessID processID,
        int nTotalPackageCount,
        int nPackageID
        );
}
