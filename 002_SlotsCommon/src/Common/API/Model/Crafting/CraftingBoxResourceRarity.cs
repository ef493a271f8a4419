/*
 * Rarity of a crafting box resource, tagged REGULAR or SPECIAL; Regular is the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Crafting
{
    public enum CraftingBoxResourceRarity
    {
        [Value("REGULAR")]
        Regular,
        [Value("SPECIAL")]
        Special
    }
}
