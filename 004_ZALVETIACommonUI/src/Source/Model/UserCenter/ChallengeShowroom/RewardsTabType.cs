/*
 * The two reward tabs of the challenge showroom: medals and badges.
 */
namespace ZALVETIA.Common.Model.UserCenter.ChallengeShowroom
{
    public enum RewardsTabType
    {
        Medals,
        Badges
    }
}
