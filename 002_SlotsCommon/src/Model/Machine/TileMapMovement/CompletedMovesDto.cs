/*
 * Wraps a list of CompletedMoveDto entries.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class CompletedMovesDto
    {
        public IList<CompletedMoveDto> Moves { get; set; }
    }
}
