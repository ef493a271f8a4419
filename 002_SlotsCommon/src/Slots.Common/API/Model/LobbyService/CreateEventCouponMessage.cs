/*
 * Message carrying only a coupon type id.
 */
namespace Slots.Common.API.Model.LobbyService
{
    public class CreateEventCouponMessage
    {
        public int CouponTypeId { get; set; }
    }
}
