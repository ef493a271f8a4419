/*
 * Names the kinds of milestone reward. Default is 0 and each member is paired with a Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum MilestoneRewardType
    {
        [Value("DEFAULT")] Default = 0,
        [Value("SURPRISE_BOX")] Surprise_Box = 1,
        [Value("PROMOTIONAL_SURPRISE_BOX")] Promotional_Surprise_Box = 2,
        [Value("PROMO_WHEEL")] Promo_Wheel = 3
    }
}
