/*
 * Switches whether a collectible icon builder adds badges; the two calls set opposite states.
 */
namespace Slots.Common.RewardsCommon.Collectibles
{
    public interface ICollectibleIconBuilder
    {
        void WithBadges();
        void WithoutBadges();
    }
}
