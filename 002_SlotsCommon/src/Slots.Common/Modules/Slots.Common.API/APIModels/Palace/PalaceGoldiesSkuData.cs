/*
 * SKU data whose amount is held as a double and exposed as a long through IAmountSkuData.
 */
using System;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceGoldiesSkuData : IAmountSkuData
    {
        public double Amount { get; set; }
        public double PromoMultiplier { get; set; }
        /// <summary>
        /// Reading SkuAmount rounds to the nearest whole number with ties to even, so 2.5 reads as
        /// 2 and 3.5 reads as 4. NaN, or a value outside the long range, throws OverflowException,
        /// and writing stores the long back as a double.
        /// </summary>
        public long SkuAmount { get => Convert.ToInt64(Amount); set => Amount = value; }
    }
}
