/*
 * Five prize game popup kinds, numbered 0 for Opening through 4 for BallsBalanceTooLow in
 * declaration order.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    public enum PrizeGamePopupType { Opening, RewardPickedPrize, FinalGame, BigPrizeReward, BallsBalanceTooLow }
}
