/*
 * Represents a collectible card-package bonus in the inbox. Id, bonus type, package id, text,
 * image and sender name come from the CollectiblesInboxBonusDto on each read. The package type
 * info, the user's first name and the current album id are fixed at construction. State and
 * IsClaimed are the settable parts. Equality needs the same concrete type, id, state and value.
 * Ordering places packages after promocode entities and before other types, and orders packages
 * among themselves by InboxId.
 */
using JetBrains.Annotations;
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.API.Model.Collectibles.CardPackages;
using Slots.Common.Entities.Inbox.Promocodes;
using Slots.Common.Utils;

namespace Slots.Common.Entities.Inbox
{
    public sealed class CollectiblesPackageEntity : IInboxEntity
    {
        [NotNull]
        private readonly CollectiblesInboxBonusDto _inboxBonus;
        private InboxItemState _inboxItemState;

        public long InboxId => _inboxBonus.BonusId;

        public int BonusTypeId => _inboxBonus.BonusTypeId;

        public int PackageId => _inboxBonus.PackageId;

        public string SenderId => null;

        public string Name { get; private set; }

        public string SenderName => _inboxBonus.SenderName;

        public InboxItemState State { get; set; }

        public double Value { get; }

        /// <summary>
        /// True only while State is exactly None.
        /// </summary>
        public bool IsAppliedByUser => State == InboxItemState.None;

        public string Text => _inboxBonus.MessageTemplate;

        public string ImageUrl => _inboxBonus.ImageUrl;

        public string GetAvatarUri(Size size)
        {
            return null;
        }

        public CardPackageTypeInfo PackageType { get; }

        public int CurrentAlbumId { get; }

        /// <summary>
        /// Settable from outside; nothing in this class reads or changes it.
        /// </summary>
        public bool IsClaimed { get; set; }

        public CollectiblesPackageEntity(
        [NotNull] CollectiblesInboxBonusDto inboxBonus,
        CardPackageTypeInfo packageType,
        string userFirstName,
        int currentAlbumId)
        {
            _inboxBonus = inboxBonus;
            // Assigns the auto-property State; the private _inboxItemState field is not involved.
            State = InboxItemState.None;
            PackageType = packageType;
            Name = userFirstName;
            CurrentAlbumId = currentAlbumId;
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

            var entity = other as CollectiblesPackageEntity;

            // An entity of any other type is unequal, even with the same id.
            return entity != null && EqualsInternal(entity);
        }

        public int CompareTo(IInboxEntity other)
        {
            // Promocode entities sort ahead of packages: a positive result places this item after
            // one.
            if (other is PromocodeEntity)
            {
                return 1;
            }

            if (other is CollectiblesPackageEntity)
            {
                return CompareToInternal((CollectiblesPackageEntity)other);
            }

            // Every other non-package type gets -1, which places this package first.
            return -1;
        }

        private bool EqualsInternal(CollectiblesPackageEntity other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Value goes through IsDoubleEquals instead of ==.
            return InboxId == other.InboxId && State == other.State && Value.IsDoubleEquals(other.Value);
        }

        private int CompareToInternal(CollectiblesPackageEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }
    }
}
