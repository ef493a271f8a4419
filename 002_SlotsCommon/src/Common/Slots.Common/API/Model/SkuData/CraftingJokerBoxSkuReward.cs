/*
 * Reward payload holding the number of joker boxes granted.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class CraftingJokerBoxSkuReward
    {
        public int Quantity { get; set; }
    }
}
