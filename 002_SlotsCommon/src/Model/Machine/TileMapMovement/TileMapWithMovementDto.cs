/*
 * Combines a map, a start tile, the completed moves and a result type string with optional prize,
 * out-of-bounds and finish records.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine.TileMap;

namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class TileMapWithMovementDto
    {
        public TileMapDto GameMap { get; set; }
        public TilePosition Start { get; set; }
        /// <summary>
        /// Unlike TileMapDto.CompletedMoves, this is a list of move lists.
        /// </summary>
        public IList<IList<CompletedMoveDto>> CompletedMoves { get; set; }
        public string MovesResultType { get; set; }
        public PrizeDto PrizeInfo { get; set; }
        public OutOfBoundsDto OutOfBoundsInfo { get; set; }
        public FinishInfoDto FinishInfo { get; set; }
    }
}
