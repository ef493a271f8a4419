/*
 * Top-level tile map configuration: tile size, map dimensions, and tile and prize placements whose
 * lists start empty rather than null.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Shared.TileMapInfra.Config
{
    public class TileMapConfiguration
    {
        public int TileSize { get; set; }

        public Size MapSize { get; set; }

        public IList<TileConfig> TileConfigs { get; set; } = new List<TileConfig>();

        public IList<PrizeConfig> PrizeConfigs { get; set; } = new List<PrizeConfig>();
    }
}
