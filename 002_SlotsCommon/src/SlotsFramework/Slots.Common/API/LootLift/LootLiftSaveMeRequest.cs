/*
 * JSON body for save-me; its lowercase cost field becomes the key.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftSaveMeRequest
    {
        public double cost;
    }
}
