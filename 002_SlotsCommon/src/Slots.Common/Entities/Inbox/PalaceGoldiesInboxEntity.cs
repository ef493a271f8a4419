/*
 * Presents a palace goldies bonus as an inbox item. Only the goldies amount, the bonus id and the
 * user's first name are taken, at construction, and the DTO itself is not kept. Items are equal on
 * id and state, and sort by id.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class PalaceGoldiesInboxEntity : IInboxEntity
    {
        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }

        public InboxItemState State { get; set; }

        public double Value { get; }

        public bool IsAppliedByUser { get; }

        public long GoldiesAmount { get; }

        public PalaceGoldiesInboxEntity(PalaceGoldiesBonusDto palaceGoldiesBonusDto, string userFirstName)
        {
            // The amount is kept in GoldiesAmount, a long; Value is not assigned.
            GoldiesAmount = palaceGoldiesBonusDto.Amount;
            InboxId = palaceGoldiesBonusDto.BonusId;
            Name = userFirstName;
        }

        public bool Equals(IInboxEntity other)
        {
            // other must be non-null.
            return InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
    }
}
