/*
 * Two reward title kinds: Jackpot, which is 0 and the default, and Amazing, which is 1.
 */
namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    public enum ScratchCardRewardTitleType
    {
        Jackpot,
        Amazing
    }
}
