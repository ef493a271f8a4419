/*
 * Immutable pair of title and subtitle colors for tooltip text, fixed at construction.
 */
using Monosyne;

namespace Slots.Common.RewardsCommon.TooltipDescription
{
    public class TooltipTextColorsInfo
    {
        public Color TitleColor { get; }
        public Color SubtitleColor { get; }

        public TooltipTextColorsInfo(Color titleColor, Color subtitleColor)
        {
            TitleColor = titleColor;
            SubtitleColor = subtitleColor;
        }
    }
}
