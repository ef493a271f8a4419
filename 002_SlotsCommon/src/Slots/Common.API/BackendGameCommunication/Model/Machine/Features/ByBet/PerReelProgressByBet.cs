/*
 * For one bet value, maps integer reel keys to integer progress.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features.ByBet
{
    public class PerReelProgressByBet
    {
        public double BetValue { get; set; }
        public Dictionary<int, int> ReelProgress { get; set; }
    }
}
