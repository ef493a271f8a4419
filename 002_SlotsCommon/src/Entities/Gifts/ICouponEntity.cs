/*
 * Describes a gift that is also a coupon, adding its coupon type, a token and the sending friend.
 */
using System;
using Slots.Common.Friends;
using Slots.Common.Lobby.Model.Gifts;

namespace Slots.Common.Entities.Gifts
{
    public interface ICouponEntity : IGiftEntity, IEquatable<ICouponEntity>, IComparable<ICouponEntity>
    {
        CouponType CouponType { get; }
        string Token { get; }
        IGameFriend Sender { get; }
    }
}
