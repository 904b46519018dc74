using System.Windows.Forms;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 进度ID；
    /// 进度ID必须同时让服务器和客户端识别，服务器和客户
    /// 端的进度ID对应位置只能赋同一个值
    /// </summary>
    public enum MyProcessID
    {
        /// <summary>
        /// 未知
        /// </summary>
        UnKnown,
        /// <summary>
        /// 列出PC设备或单片机常规路径上的目录
        /// </summary>
        ListDirs = 1001,
        /// <summary>
        /// 创建目录
        /// </summary>
        CreateDir,
        /// <summary>
        /// 删除目录
        /// </summary>
        DelDir,
        /// <summary>
        /// 重命名目录
        /// </summary>
        RenameDir,
        /// <summary>
        /// 列出目录信息
        /// </summary>
        DirInfo,
        /// <summary>
        /// 列出目录下的文件
        /// </summary>
        ListFiles,
        /// <summary>
        /// 从客户端拉文件到服务器端
        /// </summary>
        PullFile,
        /// <summary>
        /// 从服务器端推文件到客户端
        /// </summary>
        PushFile,
        /// <summary>
        /// 删除文件
        /// </summary>
        DelFile,
        /// <summary>
        /// 重命名文件
        /// </summary>
        RenameFile,
        /// <summary>
        /// 列出文件的信息
        /// </summary>
        FileInfo,
        /// <summary>
        /// 手动的发送最小数据单元给客户端
        /// </summary>
        SendMinDataToClient,
        /// <summary>
        /// 手动的发送最小数据单元给服务器端
        /// </summary>
        SendMinDataToServer,
        /// <summary>
        /// 拷贝文件
        /// </summary>
        CopyFile,
        /// <summary>
        /// 发生fsync指令要求更新进度条的状态
        /// </summary>
        SendProgressState,
        /// <summary>
        /// 设置日期和时间
        /// </summary>
        SetDateTime,
        /// <summary>
        /// 获取设备的扩展信息
        /// </summary>
        GetDeviceInfoExtend,
    }
}
