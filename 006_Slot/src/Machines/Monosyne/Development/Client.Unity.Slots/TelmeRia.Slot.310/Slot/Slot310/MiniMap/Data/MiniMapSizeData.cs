/*
 * Holds the mini-map tile width and height and the total map height that the scroll data and the
 * item factory compute from.
 */
namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Data
{
    public class MiniMapSizeData
    {
        public float TileMapHeight { get; }
        public float TileHeight { get; }
        public float TileWidth { get; }

        public MiniMapSizeData(float tileWidth, float tileHeight, float tileMapHeight)
        {
            TileWidth = tileWidth;
            TileHeight = tileHeight;
            TileMapHeight = tileMapHeight;
        }
    }
}
