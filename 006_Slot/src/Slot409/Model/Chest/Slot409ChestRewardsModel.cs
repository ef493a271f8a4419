/*
 * Groups chest reward entries with two lists of collected chests, one general and one per spin,
 * both using the collected-chest model.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Model.Chest
{
    public class Slot409ChestRewardsModel 
    {
        public List<Slot409ChestRewardModel> ChestsReward { get; set; }
        public List<Slot409CollectedChestModel> CollectedChests { get; set; }
        public List<Slot409CollectedChestModel> CollectedChestsOnSpin { get; set; }
    }
}
