/*
 * Represents a coin bonus in the inbox, built from a CoinsInboxBonusDto and the user's first name.
 * The coin amount is copied into Value once, at construction. Id, bonus type, text, image and
 * sender name are read from the DTO on demand. Equality needs the same concrete type, id, state
 * and value. Ordering puts these items after promocode entities and before unrelated types, and
 * orders coin items among themselves by id.
 */
using JetBrains.Annotations;
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.Entities.Inbox.Promocodes;
using Slots.Common.Utils;

namespace Slots.Common.Entities.Inbox
{
    public class CoinsInboxEntity : IInboxEntity
    {
        [NotNull]
        private readonly CoinsInboxBonusDto _inboxBonus;

        public long InboxId => _inboxBonus.BonusId;

        public int BonusTypeId => _inboxBonus.BonusTypeId;

        public string SenderId => null;

        public string Name { get; }

        public string SenderName => _inboxBonus.SenderName;

        public InboxItemState State { get; set; }

        public double Value { get; }

        /// <summary>
        /// True only while State equals None exactly; any flag set in State makes it false.
        /// </summary>
        public bool IsAppliedByUser => State == InboxItemState.None;
        public string Text => _inboxBonus.MessageTemplate;

        public string ImageUrl => _inboxBonus.ImageUrl;

        public string GetAvatarUri(Size size)
        {
            return null;
        }

        /// <summary>
        /// Protected, so instances come only through derived types.
        /// </summary>
        protected CoinsInboxEntity(
            [NotNull] CoinsInboxBonusDto inboxBonus,
            string userFirstName)
        {
            _inboxBonus = inboxBonus;
            State = InboxItemState.None;
            Name = userFirstName;
            Value = inboxBonus.CoinsAmout;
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

            // An entity of any other concrete type is unequal even when its InboxId matches.
            var entity = other as CoinsInboxEntity;

            return entity != null && EqualsInternal(entity);
        }

        /// <summary>
        /// A positive result for a PromocodeEntity puts this item after it. Another coin item is
        /// ordered by id: bonus ids 5 and 9 give a negative result for the item with 5. Any other
        /// type gets -1, so this item comes first.
        /// </summary>
        public int CompareTo(IInboxEntity other)
        {
            if (other is PromocodeEntity)
            {
                return 1;
            }

            var entity = other as CoinsInboxEntity;

            if (entity != null)
            {
                return CompareToInternal(entity);
            }

            return -1;
        }

        private bool EqualsInternal(CoinsInboxEntity other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Value goes through the IsDoubleEquals extension instead of ==.
            return InboxId == other.InboxId && State == other.State && Value.IsDoubleEquals(other.Value);
        }

        private int CompareToInternal(CoinsInboxEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }
    }
}
