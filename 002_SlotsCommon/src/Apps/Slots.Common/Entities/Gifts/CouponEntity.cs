/*
 * Gift entity backed by a server Coupon and the friend who sent it. The constructor requires both
 * and sets the initial State from whether gifting back is allowed; State stays settable
 * afterwards. Id is fixed at zero, so coupons are told apart by token. Ordering goes by coupon
 * type, then token, while equality and hashing compare token, sender, state, name, type and
 * quantity.
 */
using System;
using Slots.Common.API.Model.Coupons;
using Slots.Common.Friends;
using Slots.Common.Lobby.Model.Gifts;
using Monosyne;

namespace Slots.Common.Entities.Gifts
{
    public sealed class CouponEntity : ICouponEntity
    {
        private readonly Coupon _coupon;
        private readonly IGameFriend _sender;

        #region IGiftEntity

        public long Id
        {
            // Special value for Coupon
            get { return 0; }
        }

        public string Name
        {
            // Sender names are joined with a space; a null part concatenates as empty, which
            // leaves a stray leading or trailing space.
            get { return _coupon.senderFirstName + " " + _coupon.senderLastName; } 
        }
        public GiftState State { get; set; }
        public double Value
        {
            get { return _coupon.quantity; }
        }

        public bool IsAppliedByUser
        {
            // A new coupon starts at CanGiftBack or CanCollect, so this stays false until a caller
            // sets State to None.
            get { return this.State == GiftState.None; }
        }

        #endregion

        #region ICouponEntity

        public CouponType CouponType
        {
            get { return _coupon.giftRewardType; }
        }

        public string Token
        {
            get { return _coupon.token; }
        }

        public IGameFriend Sender
        {
            get { return _sender; }
        }

        public string SenderId
        {
            get { return _sender.Id; }
        } 

        #endregion

        public string GetAvatarUri(Size size)
        {
            return _sender.GetAvatarUri(size);
        }

        public CouponEntity(Coupon coupon, IGameFriend sender)
        {
            if(coupon == null) throw new ArgumentNullException("coupon");
            if(sender == null) throw new ArgumentNullException("sender");

            _coupon = coupon;
            _sender = sender;
            State = _coupon.isGiftBackAllowed
                ? GiftState.CanGiftBack
                : GiftState.CanCollect;
        }

        /// <summary>
        /// A positive result puts this coupon after any non-coupon in an ascending sort, the mirror
        /// of PromocodeEntity returning -1.
        /// </summary>
        public int CompareTo(IGiftEntity other)
        {
            // Coupon get more priority
            if (!(other is ICouponEntity))
                return 1;

            return CompareTo((ICouponEntity) other);
        }

        public int CompareTo(ICouponEntity other)
        {
            // Enum values are subtracted: types with values 1 and 3 give -2, so the lower type
            // sorts first, and tokens only break ties within one type.
            int customOrder = CouponType - other.CouponType;
            if (customOrder != 0)
                return customOrder;

            // Ordinal comparison keeps the order independent of culture.
            return String.Compare(Token, other.Token, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            if (((object)this) == obj)
                return true;

            // Any IGiftEntity passes this cast, but only another CouponEntity can then compare
            // equal.
            var other = obj as IGiftEntity;
            return other != null && Equals(other);
        }

        public bool Equals(IGiftEntity other)
        {
            if (other == null)
                return false;

            if (((object)this) == other)
                return true;

            var otherEntity = other as CouponEntity;
            return otherEntity != null && Equals(otherEntity);
        }

        public bool Equals(ICouponEntity other)
        {
            if (other == null)
                return false;
            
            if (((object)this) == other)
                return true;

            // All six values must match, including State, so the same coupon before and after a
            // state change is not equal.
            return Token == other.Token
                && SenderId == other.SenderId
                && State == other.State
                && Name == other.Name
                && CouponType == other.CouponType
                && Value == other.Value;
        }

        public override int GetHashCode()
        {
	        unchecked
	        {
                // The six parts are combined by XOR. Because State is one of them, the hash
                // changes whenever State is set.
                int hash = Token.GetHashCode();
                hash ^= SenderId.GetHashCode();
                hash ^= (int) State;
                hash ^= Name.GetHashCode();
                hash ^= (int) CouponType;
                hash ^= Value.GetHashCode();
                return hash;
            }
        }
    }
}
