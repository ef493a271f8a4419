/*
 * Underscore-style request naming the promocode to apply by its id.
 */
namespace Slots.Common.API.Model.Promocodes
{
    public class ApplyPromocodeRequest : AuthenticatedApiWithUnderlineRequest
    {
        public long promocode_id;
    }
}
