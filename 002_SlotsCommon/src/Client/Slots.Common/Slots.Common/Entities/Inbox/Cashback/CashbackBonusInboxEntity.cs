/*
 * Shared base for cashback bonus inbox entries. Each property reads straight from the wrapped
 * info, and State is fixed at None, with its setter ignoring writes. Equality and ordering
 * recognise only other cashback bonus entries, including those of other subclasses, which are told
 * apart by CashbackType.
 */
using Monosyne;
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    public abstract class CashbackBonusInboxEntity : ICashbackBonusInboxEntity
    {
        private readonly ICashbackBonusInboxInfo _info;

        public CashbackType CashbackType => _info.CashbackType;
        public bool IsAppliedByUser => false;
        public long InboxId => _info.Id;
        public int BonusTypeId => _info.BonusTypeId;
        public string Text => _info.MessageTemplate;
        public string ImageUrl => _info.ImageUrl;
        public string SenderId => null;
        public string Name => _info.Name;
        public InboxItemState State { get { return InboxItemState.None; } set {} }
        /// <summary>
        /// The info's long value widens to double here.
        /// </summary>
        public double Value => _info.Value;

        protected CashbackBonusInboxEntity(ICashbackBonusInboxInfo info)
        {
            _info = info;
        }
        
        public bool Equals(IInboxEntity other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // A promo entry or any non-cashback entity is never equal to a bonus entry.
            return other is CashbackBonusInboxEntity prizeBonusInboxEntity && EqualsInternal(prizeBonusInboxEntity);
        }

        public int CompareTo(IInboxEntity other)
        {
            if (other is CashbackBonusInboxEntity prizeBonusInboxEntity)
                return CompareToInternal(prizeBonusInboxEntity);
            // Non-bonus entities are placed after this one.
            return -1;
        }

        private bool EqualsInternal(CashbackBonusInboxEntity other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // State is None on both sides, so in practice the id, cashback type and value decide
            // equality.
            return InboxId == other.InboxId && CashbackType == other.CashbackType && State == other.State && 
                   Value == other.Value;
        }

        private int CompareToInternal(CashbackBonusInboxEntity other)
        {
            // Example: ids 5 and 9 give a negative result, which places id 5 first.
            return InboxId.CompareTo(other.InboxId);
        }
        
        public string GetAvatarUri(Size size) => null;
    }
}
