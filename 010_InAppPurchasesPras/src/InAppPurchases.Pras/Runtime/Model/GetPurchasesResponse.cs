/*
 * Result of a purchases query. The error constructor leaves both lists null. The success
 * constructor stores the purchased and failed lists as given and sets response code 0 with no
 * exception.
 */
using System.Collections.Generic;
using Pras;

namespace InAppPurchases.Pras.Model
{
    public class GetPurchasesResponse : BillingResponse
    {
        private readonly List<PurchaseProduct> _purchasedItems;
        private readonly List<PurchaseProduct> _failedItems;

        public GetPurchasesResponse(ResponseCode responseCode, System.Exception exception = null)
            : base(responseCode, exception)
        {
        }

        public GetPurchasesResponse(List<PurchaseProduct> purchasedItems, List<PurchaseProduct> failedItems)
            : base(0, null)
        {
            _purchasedItems = purchasedItems;
            _failedItems = failedItems;
        }

        public List<PurchaseProduct> PurchasedItems => _purchasedItems;

        public List<PurchaseProduct> FailedItems => _failedItems;
    }
}
