/*
 * Booster setup: sku id, progress multiplier and a nullable duration.
 */
namespace Slots.Common.API.Model.Missions.Boosters
{
    public class BoosterConfigurationDto
    {
        public string skuId;
        public float progressMultiplier;
        public long? duration;
    }
}
