/*
 * Chest reward state returned by start game, spin and re-spin: the rewarded chests plus two lists
 * of collected chests, overall and on spin.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Features.Chest {
    public class Slot409ChestRewardsDto {
        public List<Slot409ChestRewardDto> ChestsReward { get; set; }
        public List<Slot409CollectedChestDto> CollectedChests { get; set; }
        public List<Slot409CollectedChestDto> CollectedChestsOnSpin { get; set; }
    }
}
