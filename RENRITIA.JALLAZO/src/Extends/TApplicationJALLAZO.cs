namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// Application root: creates the document, event, process and network managers once and shares
    /// them through gAppJALLAZO.
    /// </summary>
    public class TApplicationJALLAZO               //程序的Application类
    {
        protected TNetworkManager m_NetworkManager;           //网络通信管理

        protected TDocManagerJALLAZO m_DocManager = null;           //单文档管理
        protected TEventMangerJALLAZO m_EventManager = null;        //事件管理
        protected TProcessDictionary m_ProcessDict = null;         //全局进程字典表
        
        public TApplicationJALLAZO()
        {
            m_DocManager = new TDocManagerJALLAZO(this);
            m_EventManager = new TEventMangerJALLAZO(this);
            m_ProcessDict = new TProcessDictionary(this);

            m_NetworkManager = new TNetworkManager(this);

            // Processes load last, after every manager that the dictionary's App back-reference
            // could reach has been created.
            m_ProcessDict.LoadAllProcesses();
        }

        public TEventMangerJALLAZO EventManager { get { return m_EventManager; } }        //事件管理
        public TDocManagerJALLAZO DocManager { get { return m_DocManager; } }               //单文档管理
        public TProcessDictionary ProcessDict { get { return m_ProcessDict; } }            //全局进程字典表

        public TNetworkManager NetworkManager { get { return m_NetworkManager; } }

        /// <summary>
        /// Built eagerly during static initialisation, so any constructor failure surfaces as a
        /// type initialisation error.
        /// </summary>
        public static TApplicationJALLAZO gAppJALLAZO = new TApplicationJALLAZO();
    }
}
