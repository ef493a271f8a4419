/*
 * Response to starting a game: the new game id, which every later per-game call puts in its path,
 * plus the starting floor, the state and the available floors.
 */
using System.Collections.Generic;

namespace Slots.Common.API.LootLift
{
    public class LootLiftStartSessionDto
    {
        public LootLiftStartSessionData Data { get; set; }
    }

    public class LootLiftStartSessionData
    {
        public string GameId { get; set; }
        public LootLiftFloorDto CurrentFloor { get; set; }
        public LootLiftActivityState State { get; set; }
        public IList<LootLiftFloorDto> AvailableFloors { get; set; }
    }
}
