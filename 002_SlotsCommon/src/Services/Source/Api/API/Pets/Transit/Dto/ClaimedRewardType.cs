/*
 * Names the kinds of claimed pet reward. Each member is paired with an upper-case Value string,
 * and the member names use underscores.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum ClaimedRewardType
    {
        [Value("DEFAULT")] Default = 0,
        [Value("SWEET_PASS")] Sweet_Pass = 1,
        [Value("EXTRA_MILESTONE")] Extra_Milestone = 2,
        [Value("PROMO_WHEEL")] Promo_Wheel = 3,
        [Value("ADDITIONAL_REWARDS")] Additional_Rewards = 4
    }
}
