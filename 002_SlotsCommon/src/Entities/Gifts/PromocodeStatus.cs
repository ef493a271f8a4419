/*
 * Lists the outcomes of a promo code, Aplied or Expired.
 */
namespace Slots.Common.Entities.Gifts
{
    public enum PromocodeStatus
    {
        Aplied = 0,
        Expired = 1,
    }
}
