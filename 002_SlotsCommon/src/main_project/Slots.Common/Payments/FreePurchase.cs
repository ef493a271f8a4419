/*
 * Purchase that is always valid, typed ProductP2Free, with no unique keys and an empty value map;
 * Buy uses it for free-currency options instead of a store purchase.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using InAppPurchases;

namespace Slots.Common.Payments
{
    public class FreePurchase : Purchase
    {
        public override bool IsValid => true;
        public override PurchaseType PurchaseType => PurchaseType.ProductP2Free;
        public override string[] GetUniqueKeys() => new string[0];
        public override IDictionary<string, string> GetValues() => new ConcurrentDictionary<string, string>();
    }
}
