/*
 * Holds three longs: a boost duration id, a duration and an asset id.
 */
namespace Slots.Common.API.Model.BoostMode
{
    public class BoostDuration
    {
        public long BoostDurationId { get; set; }
        public long Duration { get; set; }
        public long AssetId { get; set; }
    }
}
