/*
 * Purchase response reporting one currency id and its balance as long integers.
 */
namespace Slots.Common.API.Model.InternalPurchase
{
    public class InternalPurchaseServicePurchaseResponse
    {
        public long CurrencyId { get; set; }
        public long Balance { get; set; }
    }
}
