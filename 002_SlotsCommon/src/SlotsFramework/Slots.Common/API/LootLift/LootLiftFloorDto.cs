/*
 * One lift floor, made up of its level number and its floor type.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftFloorDto
    {
        public int Level { get; set; }
        public LootLiftFloorType Type { get; set; }
    }
}
