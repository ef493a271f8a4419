/*
 * Reply data holding an array of promocodes.
 */
namespace Slots.Common.API.Model.Promocodes
{
    public class GetPromocodesData
    {
        public Promocode[] promocodes;
    }
}
