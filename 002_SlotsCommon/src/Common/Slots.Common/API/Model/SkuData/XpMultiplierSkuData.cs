/*
 * XP multiplier payload whose Duration reads the inherited DurationInMins, so the unit is minutes;
 * writes are narrowed to int through Convert.ToInt32.
 */
using System;

namespace Slots.Common.API.Model.SkuData
{
    public class XpMultiplierSkuData : DurationInMinsSkuData, IDurationSkuData
    {
        public int Multiplier { get; set; }

        public long Duration
        {
            get => DurationInMins;
            set => DurationInMins = Convert.ToInt32(value);
        }
    }
}
