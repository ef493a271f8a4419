/*
 * Adds no members; its data, equality and ordering all come from CashbackPromoInboxEntity.
 */
namespace Slots.Common.Entities.Inbox.Cashback
{
    public sealed class CashbackLeprechaunPromoInboxEntity : CashbackPromoInboxEntity
    {
        public CashbackLeprechaunPromoInboxEntity(ICashbackPromoInboxInfo info) : base(info)
        {
        }
    }
}
