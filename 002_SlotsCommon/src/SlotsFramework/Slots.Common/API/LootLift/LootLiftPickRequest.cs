/*
 * JSON body of a pick: the floor level and the position chosen on it.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftPickRequest
    {
        public int floorLevel;
        public int position;
    }
}
