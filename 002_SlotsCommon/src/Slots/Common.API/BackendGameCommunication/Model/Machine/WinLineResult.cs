/*
 * Describes one winning line: its id, icons, win amount, stacked multiplier and free spins count,
 * with flags for wild, scatter, jackpot, award zone and bonus.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
    public class WinLineResult
    {
        public bool wild { get; set; }
        public bool scatter { get; set; }
        public bool jackpot { get; set; }
        public bool awardzone { get; set; }
        public List<int> icons { get; set; }
        public bool bonus { get; set; }
        public int lineId { get; set; }
        public long winAmount { get; set; }
        public int stackedMultiplier { get; set; }
        public int freeSpinsCount { get; set; }
    }
}
