/*
 * Holds sender first and last names plus an evidence token string; unlike CreateCouponRequest, it
 * has no type id.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CreateSharedCouponRequest
    {
        public string firstName;
        public string lastName;
        public string evidenceToken;
    }
}
