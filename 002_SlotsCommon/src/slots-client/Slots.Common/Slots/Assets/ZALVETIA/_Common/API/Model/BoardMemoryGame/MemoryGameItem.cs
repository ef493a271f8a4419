/*
 * One memory board item: its position, a MemoryGameItemState value, and prize info made of a type
 * string and a sequence of benefit rewards.
 */
using Slots.Common.API.Model.Reward;
using System.Collections.Generic;

namespace Slots.Common.API.Model.BoardMemoryGame
{
    public class MemoryGameItem
    {
        public int Position { get; set; }
        public MemoryGameItemState State { get; set; }
        public MemoryGamePrizeInfo PrizeInfo { get; set; }
    }

    public class MemoryGamePrizeInfo
    {
        public string Type { get; set; }
        public IEnumerable<BenefitInfo> Rewards { get; set; }
    }
}
