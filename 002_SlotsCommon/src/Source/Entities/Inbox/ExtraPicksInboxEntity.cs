/*
 * Holds an extra-picks bonus DTO together with the user's first name as an inbox item. It orders
 * only against other extra-picks items, by id; every other type gets -1. Equality checks id, state
 * and value against any IInboxEntity type.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.Utils;

namespace Slots.Common.Entities.Inbox
{
    public class ExtraPicksInboxEntity : IInboxEntity
    {
        public ExtraPickBonusDto BonusDto { get; }
        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }

        public string GetAvatarUri(Size size) => null;

        public ExtraPicksInboxEntity(ExtraPickBonusDto bonusDto, string userFirstName)
        {
            BonusDto = bonusDto;
            State = InboxItemState.None;
            // Only the DTO, State and Name are set here; InboxId and Value keep their defaults.
            Name = userFirstName;
        }

        public int CompareTo(IInboxEntity other)
        {
            var entity = other as ExtraPicksInboxEntity;

            if (entity != null)
            {
                return CompareToInternal(entity);
            }

            // -1 for any non-extra-picks item, including null.
            return -1;
        }

        private int CompareToInternal(ExtraPicksInboxEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }

        public bool Equals(IInboxEntity other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Unlike CompareTo, this accepts other entity types. Value goes through
            // IsDoubleEquals.
            return InboxId == other.InboxId && State == other.State && Value.IsDoubleEquals(other.Value);
        }
    }
}
