///////////////////////////////////////////////////////////////////////
// 根据项目特点自行编写
///////////////////////////////////////////////////////////////////////
using System;
///////////////////////////////////////////////////////////////////////////
#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// Raised before the popup slider opens. A handler sets Handled together with MaxValue and
    /// MinValue to replace the range; otherwise both stay at 0 and are ignored.
    /// </summary>
    public class CPopSpinClickingArgs
    {
        public CPopSpinClickingArgs(int nRowIndex, int nColumnIndex)
        {
            m_RowIndex = nRowIndex;
            m_ColumnIndex = nColumnIndex;
        }
        int m_RowIndex = -1;
        public int RowIndex
        {
            get { return m_RowIndex; }
        }
        int m_ColumnIndex = -1;
        public int ColumnIndex
        {
            get { return m_ColumnIndex; }
        }
        public Decimal MaxValue = 0;
        public Decimal MinValue = 0;
        public bool Handled = false;
    }
}
