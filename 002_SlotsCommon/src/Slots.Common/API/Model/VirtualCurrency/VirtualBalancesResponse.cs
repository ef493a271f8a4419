/*
 * Holds the list of virtual currency balances.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.VirtualCurrency
{
    public class VirtualBalancesResponse
    {
        public IEnumerable<VirtualBalanceResponse> Balances { get; set; }
    }
}
