/*
 * Carries a top row index for a change notification; the value is fixed at construction and
 * read-only.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    public class CRoomTopRowChangedArgs
    {
        private int m_TopRowIndex = 0;

        public CRoomTopRowChangedArgs(int nTopRowIndex)
        {
            this.m_TopRowIndex = nTopRowIndex;
        }

        public int TopRowIndex
        {
            get { return this.m_TopRowIndex; }
        }
    }
}
