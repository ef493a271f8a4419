/*
 * Result of a memory board pick: the picked item, an optional bonus item and matched position, the
 * extra pick count and whether one was used, and the rewards list. ExtraPicksAmount and
 * MatchedItemPosition are nullable, so either may be absent.
 */
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.XBlast;
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.BoardMemoryGame
{
    public class PickMemoryBoardResponse
    {
        public int? ExtraPicksAmount { get; set; }
        public bool ExtraPickUsed { get; set; }
        /// <summary>
        /// Progress is marked obsolete, so any read or write of it raises a compiler warning.
        /// </summary>
        [Obsolete]
        public SlotBoardGamePickItemOutcome Progress { get; set; }
        public int? MatchedItemPosition { get; set; }
        public MemoryGameItem PickedItem { get; set; }
        public MemoryGameItem BonusItem { get; set; }
        public List<BenefitInfo> Rewards { get; set; }
    }
}
