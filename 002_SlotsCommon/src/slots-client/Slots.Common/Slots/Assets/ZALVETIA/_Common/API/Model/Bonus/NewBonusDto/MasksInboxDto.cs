/*
 * Inbox bonus carrying one long masks amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class MasksInboxDto: InboxBonusDto
    {
        public long Amount { get; set; }
    }
}
