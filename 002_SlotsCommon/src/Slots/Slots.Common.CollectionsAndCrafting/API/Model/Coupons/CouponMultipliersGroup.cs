/*
 * Groups multipliers under a coupon group id. TotalValue is stored, and nothing here computes it
 * from Multipliers.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Coupons
{
    public class CouponMultipliersGroup
    {
        public CouponsGroupType GroupId { get; set; }
        public IEnumerable<CouponMultiplier> Multipliers { get; set; }
        public double TotalValue { get; set; }
    }
}
