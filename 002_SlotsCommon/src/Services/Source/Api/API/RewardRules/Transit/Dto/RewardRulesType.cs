/*
 * Names the reward rule kinds, each paired with a Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.RewardRules
{
    public enum RewardRulesType
    {
        [Value("COLLECTIBLES")] Collectibles = 0,
        [Value("TICKETS")] Tickets = 1,
        [Value("CRAFTING")] Crafting = 2,
        [Value("BUNDLES")] Bundles = 3,
    }
}
