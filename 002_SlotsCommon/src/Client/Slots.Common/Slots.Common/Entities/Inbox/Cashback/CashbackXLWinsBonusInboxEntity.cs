/*
 * Adds no members; behaviour comes entirely from CashbackBonusInboxEntity.
 */
namespace Slots.Common.Entities.Inbox.Cashback
{
    public sealed class CashbackXLWinsBonusInboxEntity : CashbackBonusInboxEntity
    {
        public CashbackXLWinsBonusInboxEntity(ICashbackBonusInboxInfo info) : base(info)
        {
        }
    }
}
