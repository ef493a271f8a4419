/*
 * Configuration assigning a tile tag to a set of tile indexes, empty by default.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Config
{
    public class TileConfig
    {
        public string TileTag { get; set; }

        public IList<TileIndex> TileIndexes { get; set; } = new List<TileIndex>();
    }
}
