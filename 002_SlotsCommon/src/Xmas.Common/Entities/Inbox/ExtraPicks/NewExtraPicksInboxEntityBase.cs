/*
 * Base inbox entry for an extra-picks bonus, built from the bonus DTO plus the user's first name;
 * derived types pick the concrete kind through the protected constructor. The bonus id doubles as
 * the inbox id, which drives both ordering and equality. SenderId, Value and IsAppliedByUser are
 * never assigned, so they keep their defaults.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox.ExtraPicks
{
    public class NewExtraPicksInboxEntityBase : INewExtraPicksInboxEntity
    {
        public NewExtraPickBonusDto BonusDto { get; }
        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }

        public string GetAvatarUri(Size size) => null;

        protected NewExtraPicksInboxEntityBase(NewExtraPickBonusDto bonusDto, string userFirstName)
        {
            InboxId = bonusDto.BonusId;
            BonusDto = bonusDto;
            State = InboxItemState.None;
            Name = userFirstName;
        }

        public int CompareTo(IInboxEntity other)
        {
            if (other is INewExtraPicksInboxEntity t)
            {
                return CompareToInternal(t);
            }
            // Any entry that is not an extra-picks entity gets -1 from this side, whatever its id.
            return -1;
        }

        private int CompareToInternal(INewExtraPicksInboxEntity other) => InboxId.CompareTo(other.InboxId);

        public bool Equals(IInboxEntity other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Works across all inbox entity types: an entry of another kind with the same id,
            // state and Value (here always 0) counts as equal.
            return InboxId == other.InboxId && State == other.State && Value == other.Value;
        }
    }
}
