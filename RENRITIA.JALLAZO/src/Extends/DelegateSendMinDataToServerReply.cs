namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 到达与服务器端约定好的数据包pack时候
    /// 触发该事件。
    /// 参数：nPushingTag:指明是否推送过文件
    /// </summary>
    /// <param name="nPushingTag"></param>
    public delegate void delegateSendMinDataToServerReply(
        TClientDevice dev,
        int nPushingTag,
        int nTotalPackageCount,
        int nPackageID,
        bool bIsLast
        );
}
