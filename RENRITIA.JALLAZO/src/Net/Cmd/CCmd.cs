/*
 * Holds one pending attribute change for a device module: the module and its instance, the
 * attribute and its data type, the value and the send interval. The send flags and SentTime record
 * whether the change has gone out and when.
 */
using RENRITIA.JALLAZO;
using RENRITIA;

namespace RENRITIA.JALLAZO.Net.Cmd
{
    #region CCmd class

    public class CCmd
    {
        public CModule Module;
        public EnumModuleType ModuleType;
        public int InstanceId;
        public int AttrType;
        public DT DataType;
        public object Value;

        public int SendInterval = AppSettings.VALUE_SEND_INTERVAL;


        // 有些值的变化需要立即更新到设备
        // 如：Assign界面，设作1通道不选择，其他不变		
        // EQ界面，选择列表，改一个参数－>Q、GAIN,,,
        // 如：Limiter界面，选择列表，改一个参数－>Attack、hold，,,
        //			pre gate expander 一样
        // 如：SIGGEN界面， 选择 widle/tone/nosie, 改wave下拉，／mode／amplitude／frequenc，random type等等
        // DELAY界面， mode/ source/ mute，point clock 等等所有		
        // POWER AMP界面， Mode（4种选择）／mute（mono）／gain／monitor／raw＝>立即，
        // RTA界面，一些选择(SignalSource)的改变，需要立即发送，
        public bool SendImmediately = false;
        public bool IsSent = false;
        public int SentTime = int.MinValue;

        public CCmd()
        {
            SendImmediately = false;
            IsSent = false;

            // This runs after the field initializers. A new command therefore starts with SentTime
            // at int.MinValue + 1, not int.MinValue.
            SentTime = int.MinValue + 1;
        }
    }
#endregion CCmd
}
