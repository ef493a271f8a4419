/*
 * Inbox bonus that adds an integer card id.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class ScratchCardInboxBonusDto : InboxBonusDto
    {
        public int CardId { get; set; }
    }
}
