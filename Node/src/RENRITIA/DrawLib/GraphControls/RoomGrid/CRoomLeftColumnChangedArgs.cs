/*
 * Carries a left column index for a change notification; the value is set once in the constructor
 * and is read-only.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    public class CRoomLeftColumnChangedArgs
    {
        private int m_LeftColumnIndex = 0;

        public CRoomLeftColumnChangedArgs(int nLeftColumnIndex)
        {
            this.m_LeftColumnIndex = nLeftColumnIndex;
        }

        public int LeftColumnIndex
        {
            get { return this.m_LeftColumnIndex; }
        }
    }
}
