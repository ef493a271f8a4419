/*
 * Adds nothing to AuthenticatedApiWithUnderlineRequest; GetPromocodeRequest derives from it.
 */
namespace Slots.Common.API.Model.Promocodes
{
    public class OldPromocodeRequest : AuthenticatedApiWithUnderlineRequest
    {
    }
}
