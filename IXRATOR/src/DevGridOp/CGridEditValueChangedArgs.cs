///////////////////////////////////////////////////////////////////////
// 根据项目特点自行编写
///////////////////////////////////////////////////////////////////////
///////////////////////////////////////////////////////////////////////////
#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// Payload for value and label change events. RowIndex is the grid row handle and ColumnIndex
    /// is the column's absolute index.
    /// </summary>
    public class CGridEditValueChangedArgs
    {
        private CDevGridOpBase m_GridOp;
        public CGridEditValueChangedArgs(CDevGridOpBase oGridOp, int nRowIndex, int nColumnIndex, object vEditValue)
        {
            m_GridOp = oGridOp;
            m_RowIndex = nRowIndex;
            m_ColumnIndex = nColumnIndex;
            m_EditValue = vEditValue;
        }
        public CDevGridOpBase GridOp
        {
            get { return m_GridOp; }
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
        object m_EditValue;
        public object EditValue
        {
            get { return m_EditValue; }
        }
        public DevGridPosition GridPosition
        {
            // Read from the grid itself, so a null grid throws here.
            get { return m_GridOp.GridPosition; }
        }
    }
}
