/*
 * Adds no members; behaviour comes entirely from CashbackPromoInboxEntity.
 */
namespace Slots.Common.Entities.Inbox.Cashback
{
    public sealed class CashbackXLWinsPromoInboxEntity : CashbackPromoInboxEntity
    {
        public CashbackXLWinsPromoInboxEntity(ICashbackPromoInboxInfo info) : base(info)
        {
        }
    }
}
