/*
 * Reward payload holding the number of free attempts granted.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class AlbumLuckyItemSkuReward
    {
        public int FreeAttempts { get; set; }
    }
}
