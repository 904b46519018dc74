/*
 * Carries one attribute change: the data object it belongs to, the attribute id and name, the new
 * value, and up to two index positions. These are fixed at construction, while Cancel, SenderType,
 * Direction and Modifier are public fields that the raiser or handlers set afterwards;
 * OnAttrUnpacked, for instance, marks its changes as coming from the network. Because one instance
 * goes to every handler, a field written by one handler is visible to the next handler and to the
 * raiser.
 */
using DMModuleLib.DataAccess;

using RENRITIA.DrawLib;

namespace RENRITIA.JALLAZO.Extends
{
    public class TModuleAttrChangedArgsJALLAZO
    {
        private TDataBaseExtend m_CoreData = null;
        private int m_AttrType = 0;
        private string m_AttrName = "";

        /// <summary>
        /// A value of -1 means no index; the constructor defaults both to -1.
        /// </summary>
        private int m_IndexDimension1 = -1;        //一级索引编号
        private int m_IndexDimension2 = -1;          //二级索引编号

        private object m_NewValue = null;

        public bool Cancel = false;               //退出此次属性存储，可供外面代码使用
        public MySenderTypeJALLAZO SenderType = MySenderTypeJALLAZO.SenderType_Unknown;
        public MyMessageDirectionJALLAZO Direction = MyMessageDirectionJALLAZO.Unknown;           //数据流动方向-收数据-发数据
        public ushort Modifier = 0;                                  //附加使用

        public TModuleAttrChangedArgsJALLAZO(TDataBaseExtend oCoreData, int nAttrType, string sAttrName, object vNewValue, int nIndexDimension1 = -1, int nIndexDimension2 = -1)
        {
            m_CoreData = oCoreData;
            m_AttrType = nAttrType;
            m_AttrName = sAttrName;
            m_NewValue = vNewValue;
            m_IndexDimension1 = nIndexDimension1;
            m_IndexDimension2 = nIndexDimension2;
        }

        public TDataBaseExtend CoreData
        {
            get { return m_CoreData; }
        }

        public int AttrType
        {
            get { return m_AttrType; }
        }

        public string AttrName
        {
            get { return m_AttrName; }
        }

        public object NewValue
        {
            get { return m_NewValue; }
        }

        public int IndexDimension1            //一级索引编号
        {
            get { return m_IndexDimension1; }
        }

        public int IndexDimension2           //二级索引编号
        {
            get { return m_IndexDimension2; }
        }
    }
}
