using Node;
using IXRATOR;

namespace IXRATOR
{
    public class CCheckSignalArgs : CCheckingSignalArgs
    {
        public CDataBase Module
        { get { return m_Module; } }
        public CDataBase PrevModule
        {
            get 
            {
                CModuleNode module = InputLink.FromNode as CModuleNode;
                if (module != null && module.Module != null)
                {
                    return module.Module.CoreData;
                }
                else
                    return null;
            }
        }
        public CDataBase NextModule
        {
            get
            {
                CModuleNode module = OutputLink.ToNode as CModuleNode;
                if (module != null && module.Module != null)
                {
                    return module.Module.CoreData;
                }
                else
                    return null;
            }
        }


        private CDataBase m_Module = null;

        public CCheckSignalArgs(CCheckingSignalArgs oSour)
            : base(oSour.InputLink, oSour.InputLinkIndex, oSour.OutputLink, oSour.OutputLinkIndex, oSour.ToRight)
        {

            CModuleNode module = InputLink.ToNode as CModuleNode;
            if (module != null && module.Module != null)
            {
                m_Module = module.Module.CoreData;
            }
        }

        public bool IsValid
        {
            get
            {
                return m_Module != null && InputLink != null && OutputLink != null;
            }
        }
    }
}
