/*
 * String keys that the puzzle code matches against server data: checkpoint win types, the timer
 * feature's trigger type and related values.
 */
namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    internal class PuzzleProgressConstants
    {
        public const string CollectAvgBetMultiplierPrize = "COLLECT_AVG_BET_MULTIPLIER_PRIZE";
        public const string StartBonusGame = "START_BONUS_GAME";
        public const string ProgressiveType = "RANDOM_COLLECTIBLE";
        public const string TimeLeft = "XML_ENABLED_PERIOD";
    }
}
