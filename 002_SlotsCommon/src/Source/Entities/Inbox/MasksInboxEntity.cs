/*
 * Wraps a masks bonus DTO as an inbox item. Id, amount, image, sender name and message are read
 * from the DTO on every access. Items are equal on id and state, sort by id, and return an empty
 * string as the avatar URI.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class MasksInboxEntity : IInboxEntity
    {
        public readonly MasksInboxDto MasksInboxDto;
        public string ImageUrl => MasksInboxDto.ImageUrl;
        public string SenderName => MasksInboxDto.SenderName;
        public string SenderMessage => MasksInboxDto.MessageTemplate;
        public long InboxId => MasksInboxDto.BonusId;
        public double Value => MasksInboxDto.Amount;

        public MasksInboxEntity(MasksInboxDto masksInboxDto)
        {
            // Only the DTO is stored; State, SenderId, Name and IsAppliedByUser keep their
            // defaults.
            MasksInboxDto = masksInboxDto;
        }

        public bool Equals(IInboxEntity other)
        {
            // An item of any type with matching id and state counts as equal.
            return other != null && InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            // other must be non-null.
            return InboxId.CompareTo(other.InboxId);
        }

        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }

        public bool IsAppliedByUser { get; }

        public string GetAvatarUri(Size size)
        {
            return string.Empty;
        }
    }
}
