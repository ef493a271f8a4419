/*
 * Reward tiers numbered in declaration order, from Bronze at 0 to RoyalDiamond at 5.
 */
namespace Slots.Common.Lobby.Model.TotalReward
{
    public enum TotalRewardStatus
    {
        Bronze,
        Silver,
        Gold,
        Platinum,
        Diamond,
        RoyalDiamond
    }
}
