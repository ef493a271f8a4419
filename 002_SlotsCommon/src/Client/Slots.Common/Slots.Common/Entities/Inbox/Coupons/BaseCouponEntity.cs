/*
 * Inbox entry for a coupon gift, backed by the coupon record and an optional sender friend. Sender
 * details come from the friend when one is present, and otherwise from the coupon's own sender
 * fields. The initial state decides whether the user can gift back. Coupons order among themselves
 * by coupon type and then by token.
 */
using System;
using ZALVETIA.Common.Managers.Inbox;
using Monosyne;
using Slots.Common.API.Model.Coupons;
using Slots.Common.Friends;
using Slots.Common.Lobby.Model.Gifts;

namespace Slots.Common.Entities.Inbox.Coupons
{
    public class BaseCouponEntity : UpdateableStateEntityBase, IInboxEntity
    {
        private readonly Coupon _coupon;

        public long InboxId => 0;
        /// <summary>
        /// Without a sender or a sender full name, the coupon's first and last names are joined
        /// with a space.
        /// </summary>
        public string Name => Sender?.FullName ?? _coupon.senderFirstName + " " + _coupon.senderLastName;
        public double Value => _coupon.quantity;
        /// <summary>
        /// True only while State is None, so a coupon that still offers gift back reports false.
        /// </summary>
        public bool IsAppliedByUser => State == InboxItemState.None;
        public CouponType CouponType => _coupon.giftRewardType;
        public virtual CouponsGiftType CouponsGiftType { get; }
        public string Token => _coupon.token;

        public IGameFriend Sender { get; }

        public string SenderId => Sender != null ? Sender.Id : _coupon.SenderRealId;

        public string GetAvatarUri(Size size) => Sender?.GetAvatarUri(size);

        public BaseCouponEntity(Coupon coupon, IGameFriend sender)
        {
            _coupon = coupon ?? throw new ArgumentNullException(nameof(coupon));
            Sender = sender;

            // Gift back is offered only when the coupon allows it and its gift type is not
            // Infinity.
            State = _coupon.isGiftBackAllowed &&  _coupon.giftTypeId != CouponsGiftType.Infinity ? InboxItemState.CanGiftBack : InboxItemState.None;
        }
        
        public int CompareTo(IInboxEntity other)
        {
            if (other is BaseCouponEntity couponEntity)
                return CompareToInternal(couponEntity);
            // Non-coupon entities are placed before this one.
            return 1;
        }

        private int CompareToInternal(BaseCouponEntity other)
        {
            // Example: types 2 and 5 give -3, so the type-2 coupon comes first; equal types fall
            // back to an ordinal token comparison.
            var val = (int) CouponType - (int) other.CouponType;

            if (val == 0)
                return string.Compare(Token, other.Token, StringComparison.Ordinal);

            return val;
        }

        public bool Equals(IInboxEntity other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return other is BaseCouponEntity baseCouponEntity && EqualsInternal(baseCouponEntity);
        }

        private bool EqualsInternal(BaseCouponEntity other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return Token == other.Token && SenderId == other.SenderId && State == other.State &&
                   Name == other.Name && CouponType == other.CouponType && Value == other.Value;
        }

        public override int GetHashCode()
        {
            // Token, SenderId and Name must be non-null here, since each one is dereferenced.
            return Token.GetHashCode() ^ SenderId.GetHashCode() ^ (int) State ^ Name.GetHashCode() ^
                   (int) CouponType ^ Value.GetHashCode();
        }
    }
}
