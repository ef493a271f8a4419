/*
 * Crafting points booster payload. Duration is an alias for DurationInMillis, and two read-only
 * views convert those milliseconds to hours. A separate reward type carries only the dishes cap.
 */
using System;

namespace Slots.Common.API.Model.SkuData
{
    public class CraftingPointsBoosterSkuData : IDurationSkuData

    {
        public long Duration
        {
            get => DurationInMillis;
            set => DurationInMillis = value;
        }
        public long DurationInMillis { get; set; }

        public int DishesCap { get; set; }

        public double DurationInHours => TimeSpan.FromMilliseconds(DurationInMillis).TotalHours;

        /// <summary>
        /// For example, 7200000 ms gives "2 HRS" and 5400000 ms gives "1.5 HRS"; the number is
        /// formatted in the current culture.
        /// </summary>
        public string DurationInHoursTxt => TimeSpan.FromMilliseconds(DurationInMillis).TotalHours + " HRS";
    }

    public class CraftingPointsBoosterSkuReward
    {
        public int DishesCap { get; set; }
    }
}
