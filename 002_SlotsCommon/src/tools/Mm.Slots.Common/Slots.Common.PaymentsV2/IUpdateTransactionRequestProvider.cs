/*
 * Builds an UpdateTransactionRequest from store-specific parameters passed as a dictionary of
 * strings to strings.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Payments;

namespace Slots.Common.PaymentsV2
{
    public interface IUpdateTransactionRequestProvider
    {
        UpdateTransactionRequest GetUpdateTransactionRequest(IDictionary<string, string> storeSpecificParams);
    }
}
