/*
 * Crafting mission kinds numbered from 1; CraftSpecific takes 4 implicitly, and zero matches no
 * member.
 */
using Monosyne.Ext;

namespace Slots.Common.Crafting.Enums
{
    public enum CraftingMissionTypes
    {
        [Value("CRAFT_ANY")]
        CraftAny = 1,
        [Value("CRAFT_ANY_SPECIAL")]
        CraftAnySpecial = 2,
        [Value("CRAFT_WORTH_OF")]
        CraftWorthOf = 3,
        [Value("CRAFT_SPECIFIC")]
        CraftSpecific
    }
}
