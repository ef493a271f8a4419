/*
 * Names the checkpoint win type that the progress calculator keeps.
 */
namespace TelmeRia.Slot.Slot.Slot152
{
    internal class Slot152ProgressConstants
    {
        public const string CollectAvgBetMultiplierPrize = "COLLECT_AVG_BET_MULTIPLIER_PRIZE";
    }
}
