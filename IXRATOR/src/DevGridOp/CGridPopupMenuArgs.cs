///////////////////////////////////////////////////////////////////////
// 根据项目特点自行编写
///////////////////////////////////////////////////////////////////////
using System.Drawing;
///////////////////////////////////////////////////////////////////////////
#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// Payload for a grid's context-menu event; the fields after the constructor can be set by
    /// handlers.
    /// </summary>
    public class CGridPopupMenuArgs
    {
        private CDevGridOpBase m_GridOp;
        private int m_RowIndex = -1;
        private int m_ColumnIndex = -1;
        private Point m_MouseLocationOnScreen;
        public CGridPopupMenuArgs(CDevGridOpBase oGridOp, int nRowIndex, int nColumnIndex, Point ptMouseLocationOnScreen)
        {
            m_GridOp = oGridOp;
            m_RowIndex = nRowIndex;
            m_ColumnIndex = nColumnIndex;
            m_MouseLocationOnScreen = ptMouseLocationOnScreen;
        }
        //本次操作的单元格在窗体上的位置
        private Rectangle m_FocusCellBoundsOnForm;
        public Rectangle FocusCellBoundsOnForm
        {
            get { return m_FocusCellBoundsOnForm; }
            set { m_FocusCellBoundsOnForm = value; }
        }
        public CDevGridOpBase GridOp
        {
            get { return m_GridOp; }
        }
        public int RowIndex
        {
            get { return m_RowIndex; }
        }
        public int ColumnIndex
        {
            get { return m_ColumnIndex; }
        }
        public Point MouseLocationOnScreen
        {
            get { return m_MouseLocationOnScreen; }
        }
        public DevGridPosition GridPosition
        {
            get { return m_GridOp.GridPosition; }
        }
        public CDevGridOpBase RefGridOp = null;
        public bool tableIsLevel = true;
        /// <summary>
        /// Handlers can set this to ask the caller to stop; only the caller's code acts on it.
        /// </summary>
        public bool StopCurrentAction = false;
        public bool PointedReadOnly = false;
    }
}
