/*
 * Lists the reward kinds for the Slot384 bonus; the members take implicit values 0 to 9, so None
 * is 8 and Jackpot is 9.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public enum Slot384RewardTypes
    {
        Coins,
        Multiplier,
        Mega,
        MegaReward,
        Mini,
        Minor,
        Major,
        Grand,
        None,
        Jackpot
    }
}
