/*
 * Auto-collect data: an amount, the bonus type, an active flag and an integer bonus step.
 */
namespace Slots.Common.API.Model.AutoCollect
{
    public class AutoCollectModel
    {
        public long Amount { get; set; }
        public AutoCollectBonusType BonusType { get; set; }
        public bool Active { get; set; }
        public int BonusStep { get; set; }
    }
}
