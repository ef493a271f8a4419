/*
 * Inbox entry for an SKU box bonus, identified by the DTO's BonusId read on each access; State
 * starts at None and the other inbox fields keep their defaults.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox
{
    public class SkuBoxInboxEntity : IInboxEntity
    {
        public SkuBoxBonusDto BonusDto { get; }
        public long InboxId => BonusDto.BonusId;
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }

        public string GetAvatarUri(Size size) => null;

        public SkuBoxInboxEntity(SkuBoxBonusDto bonusDto)
        {
            BonusDto = bonusDto;
            State = InboxItemState.None;
        }

        /// <summary>
        /// Orders by id among SKU box entries only; any other inbox type gets -1 from this side.
        /// </summary>
        public int CompareTo(IInboxEntity other)
        {
            if (other is SkuBoxInboxEntity t)
            {
                return CompareToInternal(t);
            }
            return -1;
        }

        private int CompareToInternal(SkuBoxInboxEntity other) => InboxId.CompareTo(other.InboxId);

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
            // Any inbox entity with the same id matches, regardless of its type or state.
            return InboxId == other.InboxId;
        }
    }
}
