/*
 * Inbox bonus that refers to a collectibles package by integer id.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class CollectiblesInboxBonusDto : InboxBonusDto
    {
        public int PackageId { get; set; }
    }
}
