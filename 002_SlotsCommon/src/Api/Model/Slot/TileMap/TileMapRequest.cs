/*
 * Request payload of two public fields: a request id and a map type id.
 */
namespace Slots.Common.API.Model.Slot.TileMap
{

    public class TileMapRequest
    {
        public string requestId;
        public int mapTypeId;
    }
}
