/*
 * Result of a product-details query. The list constructor stores the details with response code 0
 * and no exception, while the error constructor leaves SkuDetails null.
 */
using System;
using System.Collections.Generic;
using Pras;

namespace InAppPurchases.Pras.Model
{
    public class GetSkuDetailsResponse : BillingResponse
    {
        private readonly List<SkuDetail> _skuDetails;

        public List<SkuDetail> SkuDetails => _skuDetails;

        public GetSkuDetailsResponse(List<SkuDetail> skuDetails) : base(0, null)
        {
            _skuDetails = skuDetails;
        }

        public GetSkuDetailsResponse(ResponseCode responseCode, Exception exception = null)
            : base(responseCode, exception)
        {
        }
    }
}
