/*
 * Holds a module's current channel counts and a tail-length setting, and tells subscribers about a
 * requested channel-count change through an event whose arguments carry the new counts.
 */
using System;

namespace RENRITIA.Core.Modules
{
    public class ChannelCountArgs : System.EventArgs
    {
        public int nIn;
        public int nOut;
        public int nTop;
        public int nBottom;
        public int nPara;
    }

    public class DMAecModule
    {
        #region 现在存储声道数
        public int nIn { get; set; }
        public int nOut { get; set; }
        public int nTop { get; set; }
        public int nBottom { get; set; }
        public int nPara { get; set; }
        #endregion

        #region 声道改变事件
        public event EventHandler<ChannelCountArgs> ChannelCountChanged; 
        #endregion

        /// <summary>
        /// Defaults to Ms150, whose code is 0x00 and which Short also names.
        /// </summary>
        public RENRITIA.JALLAZO.EnumAecTailLength TailLength = RENRITIA.JALLAZO.EnumAecTailLength.Ms150;

        /// <summary>
        /// Sets inputs and outputs to the same count. The event is raised only if a handler
        /// is subscribed.
        /// </summary>
        public void ChangeChannelCount(int channelCount)
        {
            //声道改变通知触发
            ChannelCountArgs e = new ChannelCountArgs();
            // Only the input and output counts are filled in; nTop, nBottom and nPara stay 0, and
            // this module's own count properties are not changed here.
            e.nIn = channelCount;
            e.nOut = channelCount;
            ChannelCountChanged?.Invoke(this, e);
        }
    }
}
