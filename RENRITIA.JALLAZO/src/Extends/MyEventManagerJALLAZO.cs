/*
 * Routes notifications between components through public delegate fields: a component attaches to
 * a field, and another calls the matching Raise method, which invokes the field only when
 * something is attached, so raising with no subscribers does nothing. The application object
 * builds one instance, passing itself, and hands it out through its EventManager property. The two
 * argument classes carry the data for the menu events. A popup-menu request is answered by a
 * handler writing ReturnPopupMenu into the same args object that the raiser reads back afterwards.
 */
using DMModuleLib.DataAccess;
using DevExpress.XtraBars;

namespace RENRITIA.JALLAZO.Extends
{
    public class TEventMangerJALLAZO               //事件管理中心，主要是实现：控件的通知
    {
        private TApplicationJALLAZO m_App = null;

        /// <summary>
        /// These are plain delegate fields, not events, so any code can invoke or overwrite them.
        /// Attach with += to keep earlier handlers, because assigning with = drops them.
        /// </summary>
        public DelegateModuleAttrChanging ModuleDataChangingEvent = null;
        public DelegateModuleAttrChanged ModuleDataChangedEvent = null;
        public DelegateGetPopupMenu GetPopupMenuEvent = null;           //获取右键菜单
        public DelegateMenuItemClick MenuItemClick = null;              //右键菜单点击事件触发
        public DelegateHandledMpdFile PushedFileEvent = null;           //MPD文件成功上传至持久性存储单元事件
        public DelegateHandledMpdFile PulledFileEvent = null;           //从持久性存储单元导入MPD文件成功事件
        public DelegateHandledMpdFile CopyedFileEvent = null;           //复制MPD文件成功事件

        public TEventMangerJALLAZO(TApplicationJALLAZO oApp)
        {
            m_App = oApp;
        }

        public TApplicationJALLAZO App { get { return m_App; } }

        //////////////////////////////////////////////////////////////////////////////////////
        //模块类数据发生改变时，会触发这个事件，即： ModuleDataChanging   
        public void RaiseModuleAttrChanging(object sender, TModuleAttrChangedArgsJALLAZO eArgs)
        {
            // Every handler in the chain gets the same eArgs object, so a flag one handler sets,
            // such as Cancel, is seen by later handlers and by the caller once this returns.
            if (ModuleDataChangingEvent != null) ModuleDataChangingEvent(sender, eArgs);        //触发事件
        }

        //模块类数据已经发生改变时，会触发这个事件，即： ModuleDataChanged   
        public void RaiseModuleAttrChanged(object sender, TModuleAttrChangedArgsJALLAZO eArgs)
        {
            if (ModuleDataChangedEvent != null) ModuleDataChangedEvent(sender, eArgs);        //触发事件
        }

        //触发事件：获取popupMenu
        public void RaiseGetPopupMenuEvent(object sender, TGetPopupMenuArgs eArgs)
        {
            // If no handler sets eArgs.ReturnPopupMenu it stays null; with several handlers, the
            // last one to write it wins.
            if (GetPopupMenuEvent != null) GetPopupMenuEvent(sender, eArgs);
        }

        //触发事件：点击menuitem
        public void RaiseMenuItemClick(object sender, TMenuItemClickArgs eArgs)
        {
            if (MenuItemClick != null) MenuItemClick(sender, eArgs);
        }

        //触发事件：MPD文件成功上传至持久性存储单元
        public void RaisePushedFileEvent(object sender, TMpdFile oPushFile)
        {
            if (PushedFileEvent != null) PushedFileEvent(sender, oPushFile);
        }

        //触发事件：从持久性存储单元导入MPD文件成功
        public void RaisePulledFileEvent(object sender, TMpdFile oPullFile)
        {
            if (PulledFileEvent != null) PulledFileEvent(sender, oPullFile);
        }

        //触发事件：复制MPD文件成功
        public void RaiseCopyedFileEvent(object sender, TMpdFile oCopyFile)
        {
            if (CopyedFileEvent != null) CopyedFileEvent(sender, oCopyFile);
        }  
    }

    public class TGetPopupMenuArgs             //触发事件：GetPopupMenuEvent;时的参数
    {
        private object m_Caller = null;
        private int m_BigClass = 0;
        private int m_SmallClass = 0;

        public PopupMenu ReturnPopupMenu = null;        //返回的菜单

        public TGetPopupMenuArgs(object oCaller, int nBigClass, int nSmallClass)
        {
            m_Caller = oCaller;
            m_BigClass = nBigClass;
            m_SmallClass = nSmallClass;
        }

        public object Caller { get { return m_Caller; } }
        public int BigClass { get { return m_BigClass; } }
        public int SmallClass { get { return m_SmallClass; } }
    }

    public class TMenuItemClickArgs             //触发事件：MenuItemClick时的参数
    {
        private object m_Caller = null;
        private TDataBaseExtend m_CoreDataExtend = null;
        private string m_MenuItemName = "";
        private int m_ActiveDirType = 0;            //MPD文件的活动方向，枚举ActiveDirectory类型，0表示无方向
        public BarItem BarItem = null;

        public TMenuItemClickArgs(object oCaller, TDataBaseExtend oCoreData, BarItem oBarItem, int nActiveDirType)
        {
            m_Caller = oCaller;
            m_CoreDataExtend = oCoreData;
            BarItem = oBarItem;

            m_ActiveDirType = nActiveDirType;

            // The name is copied once here, so a null oBarItem throws at this point, and renaming
            // the item later does not change MenuItemName.
            m_MenuItemName = oBarItem.Name;
        }

        public TDataBaseExtend CoreDataExtend { get { return m_CoreDataExtend; } }

        public object Caller { get { return m_Caller; } }
        public string MenuItemName { get { return m_MenuItemName; } }

        public int ActiveDirType { get { return m_ActiveDirType; } }
    }
}
