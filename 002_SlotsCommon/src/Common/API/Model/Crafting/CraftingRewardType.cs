/*
 * Crafting reward kinds, untagged and numbered 0 to 5 in declared order.
 */
namespace Slots.Common.API.Model.Crafting
{
    public enum CraftingRewardType
    {
        CRAFT_COMPLETION,
        CRAFT_STAGE_COMPLETION,
        CRAFT_ALBUM_COMPLETION,
        ORDERED_DISH_CRAFT_COMPLETION,
        JAR_COMPLETION,
        LAST_JAR_SPILLOVER
    }
}
