/*
 * Base result for billing calls. It pairs a response code with an optional exception, both fixed
 * at construction and exposed read-only to subclasses and callers.
 */
using System;
using Pras;

namespace InAppPurchases.Pras.Model
{
    public class BillingResponse
    {
        private readonly ResponseCode _responseCode;
        private readonly Exception _exception;

        public BillingResponse(ResponseCode responseCode, Exception exception = null)
        {
            _responseCode = responseCode;
            _exception = exception;
        }

        public ResponseCode ResponseCode => _responseCode;

        public Exception Exception => _exception;
    }
}
