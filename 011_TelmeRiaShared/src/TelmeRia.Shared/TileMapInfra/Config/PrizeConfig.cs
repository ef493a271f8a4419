/*
 * Configuration pairing a prize id with the tile positions where it sits; positions start as an
 * empty list.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Config
{
    public class PrizeConfig
    {
        public int PrizeId { get; set; }

        public IList<TileIndex> Positions { get; set; } = new List<TileIndex>();
    }
}
