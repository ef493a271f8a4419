/*
 * Pet ball milestones, ordered so that each member's value equals its ball count, from None at 0
 * to ThreeBalls at 3.
 */
namespace ZALVETIA.Common.Pet
{
    public enum BallsMilestoneType
    {
        None,
        OneBall,
        TwoBalls,
        ThreeBalls
    }
}
