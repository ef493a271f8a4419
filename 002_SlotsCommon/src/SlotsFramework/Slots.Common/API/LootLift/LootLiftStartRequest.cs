/*
 * JSON body for starting a game; a null entrance cost is sent as JSON null.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftStartRequest
    {
        public double? entranceCost;
    }
}
