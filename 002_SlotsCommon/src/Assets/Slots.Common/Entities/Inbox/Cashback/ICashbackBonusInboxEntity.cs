/*
 * Inbox entity for a cashback bonus, adding its bonus type id, text, image URL and cashback type.
 */
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    public interface ICashbackBonusInboxEntity : IInboxEntity
    {
        int BonusTypeId { get; }

        string Text { get; }

        string ImageUrl { get; }

        CashbackType CashbackType { get; }
    }
}
