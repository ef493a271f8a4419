/*
 * Wraps a crates bonus DTO as an inbox item. Id, amount, image, sender name and message are read
 * from the DTO on every access; only State is mutable. Items are equal on id and state, and sort
 * by id.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class CratesBonusInboxEntity : IInboxEntity
    {
        public CratesBonusDto CratesBonusDto { get; }
        public string ImageUrl => CratesBonusDto.ImageUrl;
        public string SenderName => CratesBonusDto.SenderName;
        public string SenderMessage => CratesBonusDto.MessageTemplate;
        public long InboxId => CratesBonusDto.BonusId;
        public double Value => CratesBonusDto.Amount;
        public InboxItemState State { get; set; }
        public string SenderId { get; }
        public string Name { get; }
        public bool IsAppliedByUser { get; }

        public CratesBonusInboxEntity(CratesBonusDto cratesBonusDto)
        {
            CratesBonusDto = cratesBonusDto;
            State = InboxItemState.None;
        }

        public bool Equals(IInboxEntity other)
        {
            // Any IInboxEntity type with matching id and state counts as equal.
            return other != null && InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            // other must be non-null.
            return InboxId.CompareTo(other.InboxId);
        }

        public string GetAvatarUri(Size size)
        {
            // Returns an empty string rather than null.
            return string.Empty;
        }
    }
}
