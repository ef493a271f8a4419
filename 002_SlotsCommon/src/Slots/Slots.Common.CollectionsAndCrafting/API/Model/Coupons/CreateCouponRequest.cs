/*
 * A base request with a type id and sender names; CreateSendCouponRequest extends it with receiver
 * fields.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CreateCouponRequest
    {
        public long typeId;
        public string firstName;
        public string lastName;
    }
}
