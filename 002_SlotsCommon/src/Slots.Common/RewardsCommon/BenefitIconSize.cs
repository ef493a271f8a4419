/*
 * Icon sizes for benefits, each tagged with a Value string equal to its own name.
 */
using Monosyne.Ext;

namespace Slots.Common.RewardsCommon
{
    public enum BenefitIconSize
    {
        [Value("Small")]
        Small,
        [Value("Standard")]
        Standard,
        [Value("Loyalty")]
        Loyalty
        
    }
}
