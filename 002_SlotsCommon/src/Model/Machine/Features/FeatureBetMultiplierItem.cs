/*
 * Records an active flag, a bet id, a bet value and an integer reel list for one bet.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class FeatureBetMultiplierItem
    {
        public bool Active { get; set; }
        public int BetId { get; set; }
        public double BetValue { get; set; }
        public IList<int> Reels { get; set; }
    }
}
