/*
 * Billing exception for a failed purchase response, optionally carrying the Android Bundle
 * involved. Constructors without a bundle leave Bundle null, and the message and inner exception
 * go to the base.
 */
using System;
using Android.OS;

namespace InAppPurchases.Pras
{
    public class PurchaseResponseException : BillingException
    {
        private readonly Bundle _bundle;
        public Bundle Bundle => _bundle;

        public PurchaseResponseException(string message) : base(message) { }

        public PurchaseResponseException(string message, Exception inner) : base(message, inner) { }

        public PurchaseResponseException(string message, Bundle bundle) : base(message)
        {
            _bundle = bundle;
        }

        public PurchaseResponseException(string message, Bundle bundle, Exception inner) : base(message, inner)
        {
            _bundle = bundle;
        }
    }
}
