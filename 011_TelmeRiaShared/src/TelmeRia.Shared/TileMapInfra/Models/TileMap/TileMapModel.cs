using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;

namespace TelmeRia.Shared.TileMapInfra.Models.TileMap
{
    // The tile map as the slot keeps it: its walkable cells, size, the moves made and where the character stands.
    public class TileMapModel
    {
        public List<TileCell> WalkableCells { get; set; } = new List<TileCell>();
        public Size MapSize { get; set; }
        public CompletedMoves CompletedMoves { get; set; } = new CompletedMoves();
        public TileIndex CurrentPosition { get; set; }

        // Positions of the cells holding the prize that were not visited yet.
        public List<TileIndex> GetNoVisitedTileIndexesByPrizeId(int prizeId) =>
            WalkableCells.Where(c => c.PrizeId == prizeId && c.TimesVisited == 0).Select(c => c.Position).ToList();

        public TileMapModel Copy() => new TileMapModel
        {
            WalkableCells = WalkableCells.Select(c => new TileCell { TimesVisited = c.TimesVisited, Position = c.Position, PrizeId = c.PrizeId }).ToList(),
            MapSize = MapSize,
            CompletedMoves = CompletedMoves?.Copy(),
            CurrentPosition = CurrentPosition
        };
    }
}
