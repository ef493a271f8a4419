/*
 * Extends InboxBonusDto with a single long ticket package id.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class TicketsBonusDto : InboxBonusDto
    {
        public long TicketPackageId { get; set; }
    }
}
