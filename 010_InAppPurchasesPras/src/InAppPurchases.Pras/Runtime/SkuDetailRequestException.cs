/*
 * Billing exception for a failed product-details request, carrying only a message and an optional
 * inner exception.
 */
using System;

namespace InAppPurchases.Pras
{
    public class SkuDetailRequestException : BillingException
    {
        public SkuDetailRequestException(string message) : base(message) { }
        public SkuDetailRequestException(string message, Exception inner) : base(message, inner) { }
    }
}
