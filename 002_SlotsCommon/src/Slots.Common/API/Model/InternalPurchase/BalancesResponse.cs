/*
 * Wraps a sequence of per-currency balance entries in one response.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.InternalPurchase
{
    public class BalancesResponse
    {
        public IEnumerable<BalanceResponse> Balances { get; set; }
    }
}
