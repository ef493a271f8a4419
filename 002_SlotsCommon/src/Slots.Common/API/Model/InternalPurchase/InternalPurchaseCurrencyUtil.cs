/*
 * Classifies a currency identifier as free by checking it against a fixed set of five ids.
 */
using System;
using System.Linq;

namespace Slots.Common.API.Model.InternalPurchase
{
    public static class InternalPurchaseCurrencyUtil
    {
        private static readonly int[] FreeCurrency = new int[] { 30000, 20000, 20001, 40000, 40001 };

        public static bool IsFreeCurrency(int currencyId)
        {
            // A linear search over the array, so any id not listed returns false, including zero
            // and negatives.
            return FreeCurrency.Contains(currencyId);
        }
    }
}
