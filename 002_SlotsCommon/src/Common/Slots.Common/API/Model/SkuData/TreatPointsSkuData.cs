/*
 * Treat points payload that stores the raw amount as a double but exposes it as a floored int;
 * SkuAmount is an alias for that int view.
 */
using Newtonsoft.Json;
using System;

namespace Slots.Common.API.Model.SkuData
{
    public class TreatPointsSkuData : IAmountSkuData
    {
        private double _treatAmountValue;
        public int TreatAmount
        {
            // Flooring rounds toward negative infinity, so 7.9 reads as 7 and -1.5 reads as -2.
            get => (int)Math.Floor(_treatAmountValue);
            set => _treatAmountValue = (double)value;
        }
        public TreatRewardType TreatRewardType { get; set; }

        public double TreatPercent { get; set; }
        public string TreatSource { get; set; }

        /// <summary>
        /// Newtonsoft builds the object through this constructor and passes treatAmount as a
        /// double, so any fraction is kept until the amount is read.
        /// </summary>
        [JsonConstructor]
        public TreatPointsSkuData(double treatAmount)
        {
            _treatAmountValue = treatAmount;
        }

        public TreatPointsSkuData() { }
        public long SkuAmount { get => TreatAmount; set => TreatAmount = Convert.ToInt32(value); }
    }
}
