/*
 * Holds the one Promocode returned when a code is applied.
 */
namespace Slots.Common.API.Model.Promocodes
{
    public class ApplyPromocodeData
    {
        public Promocode promocode;
    }
}
