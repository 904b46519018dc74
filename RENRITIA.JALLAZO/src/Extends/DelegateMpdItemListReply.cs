
namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 将要返回给UI的详细文件列表时触发该事件的委托
    /// 详细文件列表中每个item以/#/-/#/分割，例如：
    /// [1455500001.bmp/#/907448][1455500002.bmp/#/866799][1454315015.bmp/#/8694][1454315009.bmp/#/8689]
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="processID"></param>
    /// <param name="status"></param>
    /// <param name="msg"></param>
    /// <param name="oMpdItemss"></param>
    public delegate void delegateMpdItemListReply(
        object sender,
        MyProcessID processID,
        MyReplyStatus status,
        string msg,
        TMpdItemBindingLists oMpdItemss
        );
}
