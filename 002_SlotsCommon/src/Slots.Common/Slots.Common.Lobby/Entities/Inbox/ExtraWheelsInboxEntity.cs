/*
 * Inbox entry wrapping an extra-wheels bonus DTO. The inbox id is copied from the DTO once at
 * construction, while Value reads the DTO's pick amount live. It carries the user's first name and
 * has no sender or avatar. It orders by inbox id only among its own type.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class ExtraWheelsInboxEntity : IInboxEntity
    {
        public ExtraWheelsBonusDto BonusDto {
            get;
        }

        public InboxItemState State { get; set; }

        public long InboxId { get; }
        public string SenderId => null;
        public string Name { get; }

        public double Value => BonusDto.PickAmount;

        public bool IsAppliedByUser => State == InboxItemState.None;

        public string GetAvatarUri(Size size)
        {
            return null;
        }

        public ExtraWheelsInboxEntity(ExtraWheelsBonusDto bonusDto, string userFirstName)
        {
            InboxId = bonusDto.BonusId;
            BonusDto = bonusDto;
            State = InboxItemState.None;
            Name = userFirstName;
        }

        public int CompareTo(IInboxEntity other)
        {
            if (other is ExtraWheelsInboxEntity)
            {
                return CompareTo((ExtraWheelsInboxEntity)other);
            }

            // Every other type, and null, ranks after this entry.
            return -1;
        }

        public int CompareTo(ExtraWheelsInboxEntity other)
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

            // Equal when id, state and value match, whatever the concrete type of other.
            return InboxId == other.InboxId && State == other.State && Value == other.Value;
        }
    }
}
