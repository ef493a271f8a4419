/*
 * Read-only cashback bonus data: id, bonus type, value, message template, image URL, name and
 * cashback type; unlike the entity interface, it does not extend IInboxEntity.
 */
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    public interface ICashbackBonusInboxInfo
    {
        long Id { get; }
        int BonusTypeId { get; }

        long Value { get; }

        string MessageTemplate { get; }

        string ImageUrl { get; }

        string Name { get; }

        CashbackType CashbackType { get; }
    }
}
