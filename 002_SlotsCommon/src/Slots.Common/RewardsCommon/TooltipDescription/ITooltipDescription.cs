/*
 * Sets a tooltip's asset type, its top or bottom alignment, and its text colours.
 */
namespace Slots.Common.RewardsCommon.TooltipDescription
{
    public interface ITooltipDescription
    {
        void SetAssetId(TooltipAssetType assetName);
        void SetAlignment(TooltipAlignment alignment);
        void SetTextColors(TooltipTextColorsInfo colorsInfo);
    }
}
