/*
 * Response to buying save-me: the floor info and the game state afterwards, wrapped in Data.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftSaveMeDto
    {
        public LootLiftSaveMeInfo Data { get; set; }
    }

    public class LootLiftSaveMeInfo
    {
        public LootLiftFloorDto FloorInfo { get; set; }
        public LootLiftActivityState State { get; set; }
    }
}
