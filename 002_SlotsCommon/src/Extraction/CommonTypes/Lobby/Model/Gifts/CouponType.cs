/*
 * Coupon kinds with explicit values starting at 1, so default(CouponType), which is 0, matches no
 * member.
 */
namespace Slots.Common.Lobby.Model.Gifts
{
    public enum CouponType
    {
        Coins = 1,
        Spins5 = 2,
        Spins10 = 3
    }
}
