/*
 * Adds no members; behaviour comes entirely from CashbackPromoInboxEntity.
 */
namespace Slots.Common.Entities.Inbox.Cashback
{
    public sealed class CashbackMaxWinPromoInboxEntity : CashbackPromoInboxEntity
    {
        public CashbackMaxWinPromoInboxEntity(ICashbackPromoInboxInfo info) : base(info)
        {
        }
    }
}
