/*
 * Holds two lowercase snake_case template name constants for info tooltips.
 */
namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssets
{
    public static class DynamicAssetsInfoTooltipTemplates
    {
        public const string Default = "default";

        public const string WithAverageBet = "with_average_bet";
    }
}
