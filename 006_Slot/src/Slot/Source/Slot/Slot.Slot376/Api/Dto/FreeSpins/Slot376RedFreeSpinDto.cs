/*
 * Red free-spin state: jackpot id lists keyed by string position, plus each jackpot's progress
 * toward its target.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376RedFreeSpinDto
    {
        public Dictionary<string, List<int>> PositionsToJackpotIds { get; set; }
        public List<Slot376RedFreeSpinProgressionItem> JackpotProgressions { get; set; }
    }
}
