/*
 * Pick result: the revealed item and the extra picks amount.
 */
namespace Slots.Common.API.Model.BlastBoard
{
    public class BlastBoardPickResponse
    {
        public ItemInfoResponse Item { get; set; }
        public int ExtraPicksAmount { get; set; }
    }
}
