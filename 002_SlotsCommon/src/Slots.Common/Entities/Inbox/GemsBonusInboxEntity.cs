/*
 * Wraps a gems bonus DTO as an inbox item. Value, text, image and sender name are read from the
 * DTO on every access. Items are equal on id and state alone, and sort by id.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class GemsBonusInboxEntity : IInboxEntity
    {
        public GemsBonusDto GemsBonusDto { get; }
        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }

        public InboxItemState State { get; set; }

        public double Value => GemsBonusDto.Value;

        public bool IsAppliedByUser { get; }
        public string Text => GemsBonusDto.MessageTemplate;
        public string ImageUrl => GemsBonusDto.ImageUrl;
        public string SenderName => GemsBonusDto.SenderName;

        public GemsBonusInboxEntity(GemsBonusDto gemsBonusDto)
        {
            GemsBonusDto = gemsBonusDto;
            State = InboxItemState.None;
            // InboxId is copied once here, while Value keeps reading the DTO.
            InboxId = gemsBonusDto.BonusId;
        }

        public bool Equals(IInboxEntity other)
        {
            // Any IInboxEntity type with the same id and state counts as equal.
            return other != null && InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            // other must be non-null.
            return InboxId.CompareTo(other.InboxId);
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
    }
}
