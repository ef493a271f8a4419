/*
 * Asynchronously fetches all store coupons, or applies one coupon selected by its long id.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.StoreCoupon;

namespace Slots.Common.API.StoreCoupon
{
    public interface IStoreCouponsApi
    {
        Task<StoreCouponsModel> GetStoreCouponsAsync();
        Task<StoreCouponModel> ApplyStoreCouponAsync(long storeCouponId);
    }
}
