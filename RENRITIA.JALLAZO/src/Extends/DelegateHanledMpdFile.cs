
namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 在与前端窗体交互的过程中可能触发该事件的委托，
    /// 该事件不由控制器的逻辑触发，向窗体等前端UI告知
    /// 一个push文件已经被其他线程处理了，这是为了防止后端同一个
    /// push文件被处理多次。
    /// </summary>
    /// <param name="oPushFile"></param>
    public delegate void DelegateHandledMpdFile(object sender, TMpdFile oPushFile);
}
