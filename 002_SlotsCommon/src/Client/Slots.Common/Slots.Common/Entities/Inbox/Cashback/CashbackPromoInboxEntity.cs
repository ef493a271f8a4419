/*
 * Base for cashback promo inbox entries, built only by subclasses through the protected
 * constructor. Type, cashback state and name read live from the wrapped info, and State is fixed
 * at None. The accumulated value and end date are exposed only while the promotion is in its
 * During state. Equality and ordering recognise only other promo entries.
 */
using System;
using Monosyne;
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    public class CashbackPromoInboxEntity : ICashbackPromoInboxEntity
    {
        private readonly ICashbackPromoInboxInfo _info;

        public long InboxId { get; }
        public double Value { get; }
        public string SenderId { get; }
        public CashbackType CashbackType => _info.CashbackType;
        public CashbackState CashbackState => _info.CashbackState;
        /// <summary>
        /// Outside the During state this returns null, even if the info holds a value.
        /// </summary>
        public long? AccumulatedValue => CashbackState == CashbackState.During ? _info.AccumulatedValue : default;
        public DateTime? AccumulationEndDateTime => CashbackState == CashbackState.During ? _info.AccumulationEndDate : default;
        public bool IsAppliedByUser => false;
        public string Name => _info.Name;

        public string GetAvatarUri(Size size) => null;

        public InboxItemState State { get { return InboxItemState.None; } set { } }

        protected CashbackPromoInboxEntity(ICashbackPromoInboxInfo info)
        {
            _info = info;
        }

        public bool Equals(IInboxEntity other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return other is CashbackPromoInboxEntity prizeBonusInboxEntity && EqualsInternal(prizeBonusInboxEntity);
        }

        public int CompareTo(IInboxEntity other)
        {
            if (other is CashbackPromoInboxEntity prizeBonusInboxEntity)
                return CompareToInternal(prizeBonusInboxEntity);
            // Non-promo entities are placed after this one.
            return -1;
        }

        private bool EqualsInternal(CashbackPromoInboxEntity other)
        {
            // The inbox id is not compared, so two During promos of one type with the same
            // accumulated value and end date count as equal.
            return State == other.State
                && AccumulatedValue == other.AccumulatedValue
                && AccumulationEndDateTime == other.AccumulationEndDateTime
                && CashbackState == other.CashbackState
                && CashbackType == other.CashbackType;
        }
        
        private int CompareToInternal(CashbackPromoInboxEntity other) => InboxId.CompareTo(other.InboxId);
    }
}
