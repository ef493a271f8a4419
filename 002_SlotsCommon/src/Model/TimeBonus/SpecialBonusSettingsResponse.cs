/*
 * Special bonus settings: interval data with basic and current seconds plus multipliers, and a
 * list of SKU units.
 */
using Slots.Common.API.Model.Bonus;
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.TimeBonus
{
    public class SpecialBonusSettingsResponse
    {
        public IntervalInfo IntervalInfo { get; set; }
        public List<SkuUnit> SkuUnits { get; set; }
    }

    public class IntervalInfo
    {
        public int BasicIntervalInSec { get; set; }
        public int IntervalInSec { get; set; }
        public List<IntervalMultiplier> IntervalMultipliers { get; set; }
    }

    public class IntervalMultiplier
    {
        /// <summary>
        /// Private getter, so outside code reads the name only through MultiplierName.
        /// </summary>
        public string Name { private get; set; }
        public long Value { get; set; }
        public long MillisLeft { get; set; }
        
        public BonusMultiplierName MultiplierName
        {
            get
            {
                // Case-insensitive parse whose success flag is ignored; an unmatched or null Name
                // yields default(BonusMultiplierName), the enum's zero value.
                Enum.TryParse(Name, true, out BonusMultiplierName name);
                return name;
            }
        }
    }
}
