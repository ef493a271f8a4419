/*
 * For one bet value, maps each integer reel key to an integer item count.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class ItemsOnReelsByBet
    {
        public double BetValue { get; set; }
        public Dictionary<int, int> ItemsCountByReel { get; set; }
    }
}
