/*
 * Converts a multiple-purchase response into a map from virtual currency to new balance, one entry
 * per balance update. The map starts empty and is filled once, in the constructor.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.InternalPurchase;
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.Payments.InternalPurchase
{
    public class InternalPurchaseServiceMultiplePurchaseInfo
    {
        public IDictionary<VirtualCurrencyType, long> BalanceUpdateInfo =
            new Dictionary<VirtualCurrencyType, long>();

        public InternalPurchaseServiceMultiplePurchaseInfo(InternalPurchaseServiceMultiplePurchaseResponse response)
        {
            foreach (var balanceInfo in response.BalanceUpdates)
            {
                // The currency id is turned into text and parsed as an enum name or number. If
                // parsing fails, `currency` keeps the enum's default value.
                Enum.TryParse(balanceInfo.CurrencyId.ToString(), out VirtualCurrencyType currency);
                // `Add` throws if two updates resolve to the same currency.
                BalanceUpdateInfo.Add(currency, balanceInfo.Balance);
            }
        }
    }
}
