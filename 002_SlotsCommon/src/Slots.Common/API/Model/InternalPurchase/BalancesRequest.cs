/*
 * Request carrying the wanted currency identifiers packed into one string.
 */
using System;
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.API.Model.InternalPurchase
{
    public class BalancesRequest
    {
        public String currencyIds;
    }
}
