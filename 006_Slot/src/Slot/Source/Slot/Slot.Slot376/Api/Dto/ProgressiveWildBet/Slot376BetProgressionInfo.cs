/*
 * Wild-reel progression for one bet value: the total spin count, the current spin and badge counts
 * keyed by integer.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet
{
    public class Slot376BetProgressionInfo
    {
        public double Bet { get; set; }
        public int TotalSpins { get; set; }
        public int CurrentSpin { get; set; }
        public Dictionary<int, int> Badges { get; set; }

        public Slot376BetProgressionInfo(double bet)
        {
            Bet = bet;
            TotalSpins = 0;
            CurrentSpin = 0;
            // Seeds keys 0 through 4 with zero, so those five keys can be read before any badge is
            // counted. Any other key is absent until it is added.
            Badges = new Dictionary<int, int>
            {
                { 0, 0 },
                { 1, 0 },
                { 2, 0 },
                { 3, 0 },
                { 4, 0 },
            };
        }
        
    }
}
