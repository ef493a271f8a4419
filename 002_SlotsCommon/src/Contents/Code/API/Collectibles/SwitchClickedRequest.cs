/*
 * Request body carrying one string id in magicalItemId.
 */
namespace Slots.Common.API.Model.Collectibles.LuckyItem
{
    public class SwitchClickedRequest
    {
        public string magicalItemId;
    }
}
