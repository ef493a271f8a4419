/*
 * Stores the grid as nested lists of CellDto, with the current position, the grid size and a flat
 * list of completed moves.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine.TileMapMovement;

namespace Slots.Common.API.Model.Machine.TileMap
{
    public class TileMapDto
    {
        public IList<IList<CellDto>> Cells { get; set; }
        public TilePosition CurrentPosition { get; set; }
        public TileMapSize Size { get; set; }
        public IList<CompletedMoveDto> CompletedMoves { get; set; }
    }
}
