/*
 * Holds a list of moves and a separate list of tile positions.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine.TileMap;

namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class MoveGroupDto
    {
        public IList<MoveDto> Moves { get; set; }
        public IList<TilePosition> Positions { get; set; }
    }
}
