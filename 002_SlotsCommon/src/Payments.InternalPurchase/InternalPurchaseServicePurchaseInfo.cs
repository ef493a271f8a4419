/*
 * Copies the currency id and balance from a single-purchase response into settable properties when
 * constructed, and does nothing else.
 */
using Slots.Common.API.Model.InternalPurchase;

namespace Slots.Common.Payments.InternalPurchase
{
    public class InternalPurchaseServicePurchaseInfo
    {
        public long CurrencyId { get; set; }

        public long Balance { get; set; }

        public InternalPurchaseServicePurchaseInfo(InternalPurchaseServicePurchaseResponse response)
        {
            CurrencyId = response.CurrencyId;
            Balance = response.Balance;
        }
    }
}
