/*
 * Inbox bonus carrying one long amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class PalaceGoldiesBonusDto : InboxBonusDto
    {
        public long Amount { get; set; }
    }
}
