/*
 * Represents a compensation bonus in the inbox. It wraps a non-null CompensationBonusDto and reads
 * id, amount and image from it on access. Name falls back to a fixed default when SenderName is
 * null. The State setter refuses any value with the CanGiftBack flag. Equality needs the same
 * concrete type, id, state and value, and GetHashCode mixes those same three. Ordering places
 * these items after promocode entities and before other types.
 */
using System;
using JetBrains.Annotations;
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.Entities.Inbox.Promocodes;

namespace Slots.Common.Entities.Inbox
{
    public class CompensationBonusEntity : IInboxEntity
    {
        [NotNull]
        protected readonly CompensationBonusDto _bonus;

        private InboxItemState _inboxItemState;

        public long InboxId => _bonus.BonusId;

        public string SenderId => null;

        public string Name => _bonus.SenderName ?? "Lantavex Casino";

        public InboxItemState State
        {
            get
            {
                return _inboxItemState;
            }

            set
            {
                // Throws whenever the incoming flags include CanGiftBack, leaving the previous
                // state unchanged.
                if (value.HasFlag(InboxItemState.CanGiftBack))
                {
                    throw new InvalidOperationException("State can't have GiftBack state");
                }

                _inboxItemState = value;
            }
        }

        public double Value => _bonus.Amount;

        public bool IsAppliedByUser => State == InboxItemState.None;
        public string ImageUrl => _bonus.ImageUrl;

        public string GetAvatarUri(Size size)
        {
            return null;
        }

        public CompensationBonusEntity([NotNull] CompensationBonusDto bonus)
        {
            if (bonus == null)
            {
                // Fails fast on a null DTO, because every id and value property reads from it.
                throw new ArgumentNullException("bonus");
            }

            _bonus = bonus;
            // Goes through the State setter, so new items start collectable.
            State = InboxItemState.CanCollect;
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

            var entity = other as CompensationBonusEntity;

            return entity != null && EqualsInternal(entity);
        }

        private bool EqualsInternal(CompensationBonusEntity other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Value is compared with exact ==.
            return InboxId == other.InboxId && State == other.State && Value == other.Value;
        }

        public int CompareTo(IInboxEntity other)
        {
            // Positive, so this item sorts after a PromocodeEntity.
            if (other is PromocodeEntity)
            {
                return 1;
            }

            if (other is CompensationBonusEntity)
            {
                return CompareToInternal((CompensationBonusEntity)other);
            }

            // Any unrelated type gets -1 and sorts after this item.
            return -1;
        }

        private int CompareToInternal(CompensationBonusEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }

        public override int GetHashCode()
        {
            // XORs the low 32 bits of InboxId with the state bits and Value's hash. Items equal
            // under EqualsInternal share these three inputs, so they get the same hash.
            return (int)InboxId ^ (int)State ^ Value.GetHashCode();
        }
    }
}
