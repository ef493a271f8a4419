/*
 * Pick bonus state found in start-game, spin and pick responses: pick history, rewards keyed by
 * position string, current position and mode id.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickBonusData
    {
        public List<Slot384PickItem> PickHistory { get; set; }

        public Dictionary<string, Slot384GridPositionRewardDto> GridPositionRewards { get; set; }

        public string CurrentPosition { get; set; }

        public int ModeId { get; set; }
    }
}
