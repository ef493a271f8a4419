/*
 * JSON body for accepting an extra pick; the lowercase field name becomes the key.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftExtraPickCost
    {
        public double cost;
    }
}
