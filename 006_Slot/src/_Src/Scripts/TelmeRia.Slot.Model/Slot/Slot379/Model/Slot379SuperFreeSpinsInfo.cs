/*
 * Describes the state of a super free-spins mode: the mode id, which round of how many is running,
 * whether this spin ends the round, the bet, and the locked icons named as strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379SuperFreeSpinsInfo
    {
        public int                     FreeSpinModeId         { get; set; }
        public bool                    LastSpinInCurrentRound { get; set; }
        public int                     TotalRounds            { get; set; }
        public int                     CurrentRound           { get; set; }
        public long              Bet                    { get; set; }
        public List<string>            LockedIcons            { get; set; }
    }
}
