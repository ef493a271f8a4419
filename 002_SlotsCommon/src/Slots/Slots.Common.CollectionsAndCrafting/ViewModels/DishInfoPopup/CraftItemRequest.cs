/*
 * A request carrying one craft id in a public field.
 */
namespace Slots.Common.API.Model.Crafting
{
    public class CraftItemRequest
    {
        public int craftId;
    }
}
