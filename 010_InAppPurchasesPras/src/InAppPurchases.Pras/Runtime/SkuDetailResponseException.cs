/*
 * Billing exception for a failed product-details response. Both constructors require a Bundle,
 * which is stored as given and exposed through the Bundle property.
 */
using System;
using Android.OS;

namespace InAppPurchases.Pras
{
    public class SkuDetailResponseException : BillingException
    {
        private readonly Bundle _bundle;
        public Bundle Bundle => _bundle;

        public SkuDetailResponseException(string message, Bundle bundle) : base(message)
        {
            _bundle = bundle;
        }

        public SkuDetailResponseException(string message, Bundle bundle, Exception inner) : base(message, inner)
        {
            _bundle = bundle;
        }
    }
}
