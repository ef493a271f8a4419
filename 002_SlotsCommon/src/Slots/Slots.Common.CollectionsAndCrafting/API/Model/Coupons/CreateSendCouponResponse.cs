/*
 * Adds a string array of receivers and an array of CouponReceiver entries named sentTo.
 */
namespace Slots.Common.API.Model.Coupons
{
    public sealed class CreateSendCouponResponse : CreateCouponResponse
    {
        public string[] receivers;
        public CouponReceiver[] sentTo;
    }
}
