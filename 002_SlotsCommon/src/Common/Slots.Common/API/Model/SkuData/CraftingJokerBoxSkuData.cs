/*
 * Joker box payload whose SkuAmount maps onto the int Quantity; Convert.ToInt32 throws
 * OverflowException for values outside the int range.
 */
using System;

namespace Slots.Common.API.Model.SkuData
{
    public class CraftingJokerBoxSkuData : IAmountSkuData
    {
        public string Type { get; set; }
        public bool IncludeSpecials { get; set; }
        public int Quantity { get; set; }
        public long SkuAmount { get => Quantity; set => Quantity = Convert.ToInt32(value); }
    }
}
