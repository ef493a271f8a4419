/*
 * Promo code states: Aplied, which is 0 and the default, or Expired, which is 1.
 */
namespace Slots.Common.Entities.Inbox.Promocodes
{
    public enum PromocodeStatus
    {
        Aplied,
        Expired
    }
}
