/*
 * Multiplier reward categories with their serialized strings: None maps to none, and the others
 * map to palace-prefixed names.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.SkuData
{
    public enum MultiplierRewardCategory
    {
        [Value("none")] None,
        [Value("palace-stars-reward")] StarCategory,
        [Value("palace-bonus-reward")] DuplexCategory,
        [Value("palace-bonus-timer")] RapidCategory,
    }
}
