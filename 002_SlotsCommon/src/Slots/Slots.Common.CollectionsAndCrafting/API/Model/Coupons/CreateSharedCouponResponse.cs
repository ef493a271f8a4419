/*
 * Holds a single token string.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CreateSharedCouponResponse
    {
        public string token;
    }
}
