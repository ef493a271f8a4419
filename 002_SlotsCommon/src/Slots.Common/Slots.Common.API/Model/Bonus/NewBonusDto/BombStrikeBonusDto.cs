/*
 * Inbox bonus that adds a PaymentsV2 SkuId and a long amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class BombStrikeBonusDto : InboxBonusDto
    {
        public PaymentsV2.SkuId SkuId { get; set; }
        public long Amount { get; set; }
    }
}
