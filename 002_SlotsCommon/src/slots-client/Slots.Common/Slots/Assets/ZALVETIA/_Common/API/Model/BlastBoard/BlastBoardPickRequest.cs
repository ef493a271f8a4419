/*
 * Pick request: the blast game id and the position of the picked item.
 */
namespace Slots.Common.API.Model.BlastBoard
{
    public class BlastBoardPickRequest
    {
        public long blastGameId;
        public int itemPosition;
    }
}
