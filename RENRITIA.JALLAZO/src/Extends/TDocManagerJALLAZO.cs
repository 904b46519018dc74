/*
 * Holds only a reference to the owning application, exposed as App; TApplicationJALLAZO creates it
 * before its other managers.
 */
namespace RENRITIA.JALLAZO.Extends
{
    public class TDocManagerJALLAZO               //数据文档管理，现在是单文档管理
    {
        private TApplicationJALLAZO m_App = null;

        public TDocManagerJALLAZO(TApplicationJALLAZO oApp)
        {
            m_App = oApp;
        }

        public TApplicationJALLAZO App { get { return m_App; } }
    }
}
