namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 发生一般性回复时将触发的委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="processID"></param>
    /// <param name="status"></param>
    /// <param name="msg"></param>
    /// <param name="value"></param>
    public delegate void delegateCommonReply(
        object sender,
        MyProcessID processID,
        MyReplyStatus status,
        string msg,
        int value
        );
}
