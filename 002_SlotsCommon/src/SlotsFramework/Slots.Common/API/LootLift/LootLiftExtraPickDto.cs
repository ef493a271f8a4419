/*
 * Response to accepting or declining an extra pick: the resulting floor and game state, wrapped in
 * Data.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftExtraPickDto
    {
        public LootLiftExtraPickData Data { get; set; }
    }

    public class LootLiftExtraPickData
    {
        public LootLiftFloorDto CurrentFloor { get; set; }
        public LootLiftActivityState State { get; set; }
    }
}
