/*
 * Wraps a list of batch payment pages returned together in one response.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Payments
{
    public class BatchPaymentPageResponse
    {
        public IList<BatchPaymentPage> Pages { get; set; }
    }
}
