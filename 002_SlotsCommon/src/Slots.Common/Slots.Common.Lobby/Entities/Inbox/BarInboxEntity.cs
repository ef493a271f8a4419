/*
 * Inbox entry wrapping a bar bonus DTO. Its id and value are read live from the DTO, its name is
 * the user's first name, and it has no sender or avatar. Ordering sorts it by inbox id against bar
 * and extra-picks entries, and ahead of every other kind.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class BarInboxEntity : IInboxEntity
    {
        public BarBonusDto BonusDto {
            get;
        }

        public InboxItemState State { get; set; }

        public long InboxId => BonusDto.BonusId;
        public string SenderId => null;
        public string Name { get; }

        public double Value => BonusDto.Amount;

        /// <summary>
        /// Counts as applied while State is still None, which is the state the constructor sets.
        /// </summary>
        public bool IsAppliedByUser => State == InboxItemState.None;

        public string GetAvatarUri(Size size)
        {
            return null;
        }

        public BarInboxEntity(BarBonusDto bonusDto, string userFirstName)
        {
            BonusDto = bonusDto;
            State = InboxItemState.None;
            Name = userFirstName;
        }

        public int CompareTo(IInboxEntity other)
        {
            if (other is ExtraPicksInboxEntity)
            {
                // The cast selects the ExtraPicks overload, so both types order together by inbox
                // id.
                return CompareTo((ExtraPicksInboxEntity)other);
            }

            if (other is BarInboxEntity)
            {
                return InboxId.CompareTo(other.InboxId);
            }

            // Returning -1 puts this entry first against any other type, and also when other is
            // null.
            return -1;
        }

        public int CompareTo(ExtraPicksInboxEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }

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

            // Equality needs the same id, state and value, whatever the concrete type of other. A
            // tickets entry with matching id, state and value also counts as equal.
            return InboxId == other.InboxId && State == other.State && Value == other.Value;
        }
    }
}
