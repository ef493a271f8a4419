/*
 * Represents a crafting-box bonus in the inbox. Id, package id, bonus type, text, image and sender
 * name are read from the CraftingInboxBonusDto on each access. The box type, box name and user
 * first name are stored at construction. State and IsClaimed can be changed later. Equality needs
 * the same concrete type, id, state and value. Ordering places boxes after promocode entities and
 * before other types, and orders boxes by id.
 */
using JetBrains.Annotations;
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.Entities.Inbox.Promocodes;

namespace Slots.Common.Entities.Inbox
{
    public sealed class CraftingBoxEntity : IInboxEntity
    {
        [NotNull]
        private readonly CraftingInboxBonusDto _inboxBonus;

        public long InboxId => _inboxBonus.BonusId;

        public string SenderId => null;

        public string Name { get; private set; }


        public InboxItemState State { get; set; }

        public double Value { get; }

        /// <summary>
        /// True only while State equals None.
        /// </summary>
        public bool IsAppliedByUser => State == InboxItemState.None;

        public int PackageId => _inboxBonus.PackageId;

        public int BonusTypeId => _inboxBonus.BonusTypeId;

        public string Text => _inboxBonus.MessageTemplate;

        public string SenderName => _inboxBonus.SenderName;
        public string BoxName { get; private set; }

        public int BoxType { get; private set; }

        public string ImageUrl => _inboxBonus.ImageUrl;

        public bool IsClaimed { get; set; }

        /// <summary>
        /// The constructor does not set State, so it starts at the enum's default value.
        /// </summary>
        public CraftingBoxEntity([NotNull] CraftingInboxBonusDto inboxBonus, int boxType, string boxName, string userFirstName)
        {
            _inboxBonus = inboxBonus;
            Name = userFirstName;
            BoxName = boxName;
            BoxType = boxType;
        }
        public string GetAvatarUri(Size size)
        {
            return null;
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

            // An entity of any other type is unequal regardless of its id.
            var entity = other as CraftingBoxEntity;

            return entity != null && EqualsInternal(entity);
        }

        public int CompareTo(IInboxEntity other)
        {
            // A positive result means this box sorts after the promocode entity.
            if (other is PromocodeEntity)
            {
                return 1;
            }

            if (other is CraftingBoxEntity)
            {
                // Two boxes with ids 3 and 7: the one with 3 returns a negative value and comes
                // first.
                return CompareToInternal((CraftingBoxEntity)other);
            }

            return -1;
        }

        private bool EqualsInternal(CraftingBoxEntity other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Value is compared with exact == here, not through IsDoubleEquals.
            return InboxId == other.InboxId && State == other.State && Value == other.Value;
        }

        private int CompareToInternal(CraftingBoxEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }
    }
}
