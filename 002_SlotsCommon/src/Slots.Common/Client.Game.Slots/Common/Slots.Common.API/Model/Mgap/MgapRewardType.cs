/*
 * Reward kinds numbered from 1, so an unset value of 0 matches no member.
 */
namespace Slots.Common.API.Model.Mgap
{
    public enum MgapRewardType
    {
        Coins = 1,
        DoubleXp = 2
    }
}
