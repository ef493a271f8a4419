/*
 * Async contract for coupons: listing them, collecting one by token or all at once, reading
 * today's receivers, creating coupons to send or share, and reading multiplier groups.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Coupons;
using Slots.Common.API.Model.Machine;

namespace Slots.Common.API
{
    public interface ICouponsApi
    {
        Task<CollectAllResponse> CollectAllCouponsAsync();
 
        Task<CouponTodayReceiversData> GetTodayReceiversAsync();

        Task<Coupon[]> GetCouponsAsync();
        
        Task<Coupon> CollectCouponAsync(string couponToken);

        /// <summary>
        /// Receivers are passed as a sequence of strings, together with the sender's SenderSnType.
        /// </summary>
        Task<CreateSendCouponResponse> CreateSendCouponAsync(int couponType, IEnumerable<string> receivers, SenderSnType senderSnType);

        /// <summary>
        /// Gets available coupon multipliers for current user.
        /// </summary>
        Task<IEnumerable<CouponMultipliersGroup>> GetCouponsMultipliersAsync();

        Task<CreateSharedCouponResponse> CreateSharedCouponAsync(string evidenceToken);
    }
}
