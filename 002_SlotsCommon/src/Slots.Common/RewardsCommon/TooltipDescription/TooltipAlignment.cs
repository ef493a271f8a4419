/*
 * Top is set to 0 explicitly, so default(TooltipAlignment) is Top and Bottom is 1.
 */
namespace Slots.Common.RewardsCommon.TooltipDescription
{
    public enum TooltipAlignment
    {
        Top = 0,
        Bottom
    }
}
