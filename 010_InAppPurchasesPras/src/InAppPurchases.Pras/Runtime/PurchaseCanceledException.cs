/*
 * Billing exception for a canceled operation. The parameterless constructor uses the message
 * "Operation canceled.", and the others pass their message and inner exception through.
 */
using System;

namespace InAppPurchases.Pras
{
    public class PurchaseCanceledException : BillingException
    {
        public PurchaseCanceledException() : base("Operation canceled.") { }

        public PurchaseCanceledException(string message)
            : base(message)
        {
        }

        public PurchaseCanceledException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
