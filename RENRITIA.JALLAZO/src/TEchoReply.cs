/*
 * Holds a server device name and IP string behind an IDisposable whose Close does nothing, and
 * builds a name-and-IP lookup key.
 */
using System;

namespace RENRITIA.JALLAZO
{
    public class TEchoReply : IDisposable 
    {
        #region 字段
        private xbExtend.TClientIndividualDevice _clientDevice;
        #endregion

        #region 属性
        public string ServerDeviceName
        {
            get
            {
                return this._serverDeviceName;
            }
            set
            {
                if (_serverDeviceName != value)
                    _serverDeviceName = value;
            }
        }
        private String _serverDeviceName = "";

        public string ServerIPString
        {
            get { return _serverIPString; }            
        }
        /// <summary>
        /// Never assigned in this class, so it stays the empty string.
        /// </summary>
        private String _serverIPString = "";
        #endregion
        #region 构造与析构
        ~TEchoReply()
        {
            OnDispose(false);
        }
        #endregion
        public static String GetUniqueKey(String deviceName, String deviceIP)
        {
            // Joins the two parts with an underscore: ("A", "B") gives "A_B".
            return deviceName + "_" + deviceIP;
        }

        #region IDispose成员

        public void Close()
        {
        }

        public void Dispose()
        {
            // Dispose and the finalizer both reach Close through OnDispose; suppressing
            // finalization afterwards keeps the finalizer from running it a second time.
            this.OnDispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void OnDispose(bool disposing)
        {
            this.Close();
        }        
        #endregion
    }
}
