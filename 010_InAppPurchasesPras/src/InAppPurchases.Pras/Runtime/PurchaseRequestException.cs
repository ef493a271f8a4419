/*
 * Billing exception for a failed purchase request that can carry an Android Bundle. Bundle stays
 * null when a constructor without a bundle argument is used; otherwise the bundle is stored as
 * given.
 */
using System;
using Android.OS;

namespace InAppPurchases.Pras
{
    public class PurchaseRequestException : BillingException
    {
        private readonly Bundle _bundle;
        public Bundle Bundle => _bundle;

        public PurchaseRequestException(string message) : base(message) { }

        public PurchaseRequestException(string message, Exception inner) : base(message, inner) { }

        public PurchaseRequestException(string message, Bundle bundle) : base(message)
        {
            _bundle = bundle;
        }

        public PurchaseRequestException(string message, Bundle bundle, Exception inner) : base(message, inner)
        {
            _bundle = bundle;
        }
    }
}
