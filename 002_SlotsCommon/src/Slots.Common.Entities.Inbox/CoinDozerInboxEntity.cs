/*
 * Wraps a coin-dozer DTO as an inbox item. The bonus id, amount, image, sender name and message
 * are read from the DTO on every access, and State is the only value that can change. Items
 * compare equal on id and state and sort by id.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class CoinDozerInboxEntity : IInboxEntity
    {
        public readonly CoinDozerInboxDto CoinDozerInboxDto;
        public string SenderId { get; }

        public string Name { get; }

        public InboxItemState State { get; set; }

        public long InboxId
        {
            get { return CoinDozerInboxDto.BonusId; }
        }

        public double Value
        {
            get { return CoinDozerInboxDto.Amount; }
        }

        public bool IsAppliedByUser { get; }

        public string ImageUrl => CoinDozerInboxDto.ImageUrl;
        public string SenderName => CoinDozerInboxDto.SenderName;
        public string SenderMessage => CoinDozerInboxDto.MessageTemplate;

        public CoinDozerInboxEntity(CoinDozerInboxDto coinDozerInboxDto)
        {
            CoinDozerInboxDto = coinDozerInboxDto;
            State = InboxItemState.None;
        }

        public bool Equals(IInboxEntity other)
        {
            // Accepts any IInboxEntity type, so an item of another kind with the same id and state
            // also counts as equal.
            return other != null && InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            // other must be non-null. Ordering is ascending by InboxId whatever the other item's
            // type is.
            return InboxId.CompareTo(other.InboxId);
        }

        public string GetAvatarUri(Size size)
        {
            return string.Empty;
        }
    }
}
