/*
 * Holds the state of one map tile: its grid position, visit count and prize id.
 */
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Models.TileMap
{
    public class TileCell
    {
        public int TimesVisited { get; set; }

        public TileIndex Position { get; set; }

        public int PrizeId { get; set; }
    }
}
