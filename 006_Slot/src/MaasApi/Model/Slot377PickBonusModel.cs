/*
 * Pick-bonus state: the current pick, remaining picks, a multiplier list and a list of picks, used
 * by both the spin and start-game models.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;

namespace TelmeRia.Slot.Slot.Slot377.Model
{
    public class Slot377PickBonusModel
    {
        public Pick CurrentPick { get; set; }
        
        public int PicksLeft { get; set; }

        public List<Multipliers> Multipliers { get; set; }
        
        public List<Pick> Picks { get; set; }
    }
}
