/*
 * Result of a purchase attempt. The success constructor carries the purchase and a cancel flag,
 * with a response code defaulting to Ok and no exception. The error constructor leaves Purchase
 * null and IsCanceled false.
 */
using System;
using Pras;

namespace InAppPurchases.Pras.Model
{
    public class PurchaseProductResponse : BillingResponse
    {
        private readonly PurchaseProduct _purchase;
        private readonly bool _isCanceled;

        public PurchaseProductResponse(PurchaseProduct purchase, bool isCanceled = false, ResponseCode responseCode = ResponseCode.Ok)
            : base(responseCode, null)
        {
            _purchase = purchase;
            _isCanceled = isCanceled;
        }

        public PurchaseProductResponse(ResponseCode responseCode, Exception exception = null)
            : base(responseCode, exception)
        {
        }

        public PurchaseProduct Purchase => _purchase;

        public bool IsCanceled => _isCanceled;
    }
}
