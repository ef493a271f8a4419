/*
 * Payload carrying a single palace room item id.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PalaceRoomItemSkuData
    {
        public int ItemId { get; set; }
    }
}
