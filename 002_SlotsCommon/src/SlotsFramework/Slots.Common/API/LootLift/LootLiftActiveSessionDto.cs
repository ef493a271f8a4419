/*
 * Holds the state of a Loot Lift game that is still in progress, as carried inside the info
 * response, so that a client can resume it.
 */
using System.Collections.Generic;

namespace Slots.Common.API.LootLift
{
    public class LootLiftActiveSessionDto
    {
        public string GameId { get; set; }
        public LootLiftFloorDto CurrentFloor { get; set; }
        public LootLiftActivityState State { get; set; }
        public List<LootLiftFloorDto> AvailableFloors { get; set; }
        public List<long> LootBankBundleIds { get; set; }
        public int? SaveMeCost { get; set; }
        public int? ExtraPickCost { get; set; }
        /// <summary>
        /// Outcome of the most recent pick, so the client can restore what that pick revealed.
        /// </summary>
        public LootLiftLastPickResultDto LastPickResult { get; set; }
    }
}
