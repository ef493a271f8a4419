/*
 * Whether a promocode is available and its multiplier; also inherits user_id and session_id.
 */
namespace Slots.Common.API.Model.Promocodes
{
    public class AvailablePromocodeInfoData : AuthenticatedApiWithUnderlineRequest
    {
        public bool promocodeAvailable;
        public double multiplier;
    }
}
