/*
 * Tooltip asset kinds; None is 0, the default, and has no Value string, while each of the others
 * carries a lower-camel-case string.
 */
namespace Slots.Common.RewardsCommon.TooltipDescription
{
    using Monosyne.Ext;

    public enum TooltipAssetType
    {
        None,
        [Value("questCenter")]
        QuestCenter,
        [Value("pet")]
        Pet,
        [Value("legions")]
        Legions
    }
}
