/*
 * Adds no members; its data, equality and ordering all come from CashbackBonusInboxEntity.
 */
namespace Slots.Common.Entities.Inbox.Cashback
{
    public sealed class CashbackLoseSpinsBonusInboxEntity : CashbackBonusInboxEntity
    {
        public CashbackLoseSpinsBonusInboxEntity(ICashbackBonusInboxInfo info) : base(info)
        {
        }
    }
}
