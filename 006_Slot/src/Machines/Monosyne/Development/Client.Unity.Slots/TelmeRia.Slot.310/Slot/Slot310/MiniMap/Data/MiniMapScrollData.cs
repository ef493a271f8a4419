/*
 * Derives scroll limits from mini-map sizes: with tile height 80, map height 2000 and 10 visible
 * rows, ScrollOffset is 4 × 80 = 320 and MaxScrollLength is 2000 − 10 × 80 = 1200.
 */
namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Data
{
    public class MiniMapScrollData
    {
        public float AutoScrollSpeed { get; } = 0.25f;
        public float MaxScrollLength { get; }
        public float ScrollOffset { get; }
        //offset tiles number
        private int _scrollTileCountOffset = 4;

        public MiniMapScrollData(MiniMapSizeData miniMapSizeData, int miniMapTileHeightNumber)
        {
            ScrollOffset = _scrollTileCountOffset * miniMapSizeData.TileHeight;
            // Goes negative when the map is shorter than the visible rows.
            MaxScrollLength = miniMapSizeData.TileMapHeight - miniMapTileHeightNumber * miniMapSizeData.TileHeight;
        }
    }
}
