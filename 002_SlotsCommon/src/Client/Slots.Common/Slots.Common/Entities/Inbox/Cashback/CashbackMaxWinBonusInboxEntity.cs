/*
 * Adds no members; behaviour comes entirely from CashbackBonusInboxEntity.
 */
namespace Slots.Common.Entities.Inbox.Cashback
{
    public sealed class CashbackMaxWinBonusInboxEntity : CashbackBonusInboxEntity
    {
        public CashbackMaxWinBonusInboxEntity(ICashbackBonusInboxInfo info) : base(info)
        {
        }
    }
}
