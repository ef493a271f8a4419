/*
 * Describes token store settings and a list of multipliers, each tied to a maximum price.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model
{
    public class PointsMultiplierDto
    {
        public double Multiplier { get; set; }
        public double MaxPrice { get; set; }
    }

    public class TogaTokensInfoDto
    {        
        /// <summary>
        /// Defaults to long.MaxValue until it is assigned.
        /// </summary>
        public long MinStorePrice { get; set; } = long.MaxValue;
        /// <summary>
        /// The default of 100,000,000,000 ms is about 1,157 days.
        /// </summary>
        public long RemainingMillisUntilNextConfigChange { get; set; } = 100_000_000_000;
        public List<PointsMultiplierDto> PointsMultiplierDtos { get; set; }
        public string EmailStatus { get; set; }
        public long StarterTogaTokensAmount { get; set; }
    }
}
