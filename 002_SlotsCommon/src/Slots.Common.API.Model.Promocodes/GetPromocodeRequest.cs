/*
 * OldPromocodeRequest that carries promocodeIds as a single string.
 */
namespace Slots.Common.API.Model.Promocodes
{
    public class GetPromocodeRequest : OldPromocodeRequest
    {
        public string promocodeIds;
    }
}
