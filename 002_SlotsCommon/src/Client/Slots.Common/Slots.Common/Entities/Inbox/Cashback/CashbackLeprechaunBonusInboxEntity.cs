/*
 * Adds no members; its data, equality and ordering all come from CashbackBonusInboxEntity.
 */
namespace Slots.Common.Entities.Inbox.Cashback
{
    public sealed class CashbackLeprechaunBonusInboxEntity : CashbackBonusInboxEntity
    {
        public CashbackLeprechaunBonusInboxEntity(ICashbackBonusInboxInfo info) : base(info)
        {
        }
    }
}
