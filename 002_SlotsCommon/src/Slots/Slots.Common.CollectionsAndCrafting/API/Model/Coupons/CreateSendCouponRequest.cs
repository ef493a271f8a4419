/*
 * Adds one receiver string and its numeric social type id to the inherited type and name fields.
 */
namespace Slots.Common.API.Model.Coupons
{
    public sealed class CreateSendCouponRequest : CreateCouponRequest
    {
        public string receiver;
        public int receiversSnTypeId;
    }
}
