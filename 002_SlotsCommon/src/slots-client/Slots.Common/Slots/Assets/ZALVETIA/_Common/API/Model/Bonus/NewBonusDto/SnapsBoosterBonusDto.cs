/*
 * Inbox bonus carrying one long booster amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class SnapsBoosterBonusDto: InboxBonusDto
    {
        public long Amount { get; set; }
    }
}
