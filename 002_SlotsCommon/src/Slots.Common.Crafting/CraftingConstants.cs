/*
 * Shared crafting numbers: a default type id and a page capacity of five box items.
 */
namespace Slots.Common.Crafting
{
    public static class CraftingConstants
    {
        public const int DefaultTypeId = 1;
        public const int MaxItemsOnBoxPage = 5;
    }
}
