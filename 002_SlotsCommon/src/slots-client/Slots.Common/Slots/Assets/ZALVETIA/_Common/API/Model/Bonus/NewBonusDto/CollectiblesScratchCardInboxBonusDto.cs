/*
 * Inbox bonus that refers to a scratch card by integer card id.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class CollectiblesScratchCardInboxBonusDto : InboxBonusDto
    {
        public int CardId { get; set; }
    }
}
