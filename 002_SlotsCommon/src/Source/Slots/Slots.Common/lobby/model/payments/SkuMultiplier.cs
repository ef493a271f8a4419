/*
 * Data holders pairing a SKU with its undiscounted amount and a list of named multiplier values.
 */
using System.Collections.Generic;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Lobby.Model.Payments
{
    public class SkuMultiplier
    {
        public SkuId SkuId { get; set; }
        public double AmountWithoutDiscount { get; set; }

        public IList<SkuMultiplierData> Multipliers { get; set; }
    }

    public class SkuMultiplierData
    {
        public string MultiplierName { get; set; }
        public double MultiplierValue { get; set; }
    }
}
