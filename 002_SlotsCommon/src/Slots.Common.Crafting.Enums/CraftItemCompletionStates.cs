/*
 * The states a craft item can be in, numbered from 0 in order, so CanNotBeCrafted is the default.
 */
namespace Slots.Common.Crafting.Enums
{
    public enum CraftItemCompletionStates
    {
        CanNotBeCrafted,
        CanBeCraftedWithBuying,
        CanBeCraftedWithoutBuying,
        Ordered,
        View,
        ShopAndPrep,
        HasAtPantry,
        HasAtInventory,
    }
}
