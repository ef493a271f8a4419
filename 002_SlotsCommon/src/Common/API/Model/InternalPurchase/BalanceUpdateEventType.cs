/*
 * Balance update event kinds; tags mix underscores, hyphens and letter cases, so names map to tags
 * only through the attribute. Undefined is 0.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.InternalPurchase
{
    public enum BalanceUpdateEventType
    {
        [Value("Undefined")]
        Undefined,
        [Value("REWARD_RULES")]
        REWARD_RULES,
        [Value("QUEST-SERVICE")]
        QUEST_SERVICE,
        [Value("SPECIAL-QUEST")]
        SPECIAL_QUEST,
        [Value("EXTRA_PRIZE")]
        EXTRA_PRIZE,
        [Value("event-reward-service")]
        EVENT_REWARD_SERVICE,
    }
}
