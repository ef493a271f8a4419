/*
 * Shared preset title and subtitle color pairs for three tooltip styles. Pet and Legions use the
 * same title color and differ only in subtitle color.
 */
using Monosyne;

namespace Slots.Common.RewardsCommon.TooltipDescription
{
    public static class TooltipTextColors
    {
        public static readonly TooltipTextColorsInfo QuestCenter =
            new TooltipTextColorsInfo(new Color(255, 220, 120), new Color(143, 110, 148));

        public static readonly TooltipTextColorsInfo Pet =
            new TooltipTextColorsInfo(new Color((byte) 78, (byte) 15, (byte) 5), new Color((byte) 149, (byte) 58, (byte) 44));
        
        public static readonly TooltipTextColorsInfo Legions =
            new TooltipTextColorsInfo(new Color((byte) 78, (byte) 15, (byte) 5), new Color((byte) 169, (byte) 206, (byte) 219));
    }
}
