/*
 * Declares two empty internal classes, each with only a default constructor.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    internal class CRoomCompact
    {
        public CRoomCompact()
        {
        }
    }

    internal class CRoomFull
    {
        public CRoomFull()
        {
        }
    }
}
