/*
 * Wraps a node-graph checking signal with the core data of the module nodes around it. The
 * constructor copies the source signal's links, link indexes and direction into the base, then
 * stores the module of the node the input link arrives at. PrevModule and NextModule look up the
 * nodes at the far ends of the input and output links each time they are read. IsValid needs that
 * module and both links.
 */
namespace RENRITIA.JALLAZO
{
    //此类是CCheckingSignalArgs 的子类，区别是又加了一个Module属性。
    //此类主要用于CModuleNode组件。
    public class CCheckSignalArgs:Node.CCheckingSignalArgs
    {
        public CDataBase Module
        {
            get
            {
                return m_Module;
            }
        }

        public CDataBase PrevModule
        {
            get
            {//若前一个不是MODULE，则返回null
                // FromNode of the input link is the upstream node; the as cast yields null for
                // nodes that are not CModuleNode, so the result is null.
                CModuleNode oModuleNode =this.InputLink.FromNode as CModuleNode;
                if (oModuleNode != null && oModuleNode.Module !=null)
                {
                    return oModuleNode.Module.CoreData;
                }
                else
                    return null;
            }
        }

        public CDataBase NextModule
        {
            get
            {//若后一个不是MODULE，则返回null
                CModuleNode oModuleNode = this.OutputLink.ToNode as CModuleNode;
                if (oModuleNode != null && oModuleNode.Module != null)
                {
                    return oModuleNode.Module.CoreData;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Constructors
        /// </summary> 
        public CCheckSignalArgs(Node.CCheckingSignalArgs oSour):
            base( oSour.InputLink ,
            oSour.InputLinkIndex,
            oSour.OutputLink,
            oSour.OutputLinkIndex,
            oSour.ToRight)
        {
            // The current module is the ToNode of the input link, the node this signal has
            // reached; m_Module stays null if that node is not a CModuleNode or has no module.
            CModuleNode oModuleNode = this.InputLink.ToNode as CModuleNode;
            if (oModuleNode != null && oModuleNode.Module !=null)
            {
                m_Module = oModuleNode.Module.CoreData;
            }
        }
        private CDataBase m_Module=null;
        /// <summary>
        /// Properties
        /// </summary>
        public bool IsValid
        {
            get
            {
                return m_Module !=null && this.InputLink !=null && this.OutputLink !=null;
            }
        }



    }//CCheckSignalArgs
}
