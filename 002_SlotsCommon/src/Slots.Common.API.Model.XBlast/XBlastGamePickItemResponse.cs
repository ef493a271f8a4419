/*
 * Item data shared by the board and pick replies, plus the result of one pick. A pick result holds
 * the item, the extra pick count, whether an extra pick was used, a bundle id, an outcome enum and
 * object-typed reward info.
 */
namespace Slots.Common.API.Model.XBlast
{
    public class XBlastGameItemInfo
    {
        public int Position { get; set; }
        public XBlastGameItemType Type { get; set; }
        public long BundleId { get; set; }
    }
    
    public class XBlastGamePickItemResponse
    {
        public XBlastGameItemInfo Item { get; set; }
        public int ExtraPicksAmount { get; set; }
        public bool ExtraPickUsed { get; set; }
        public long BundleId { get; set; }
        public BlastGamePickItemOutcome Outcome { get; set; }
        public object RewardInfoList { get; set; }
    }
}
