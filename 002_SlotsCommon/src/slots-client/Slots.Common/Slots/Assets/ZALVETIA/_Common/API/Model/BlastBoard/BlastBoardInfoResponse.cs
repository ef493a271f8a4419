/*
 * Full blast board state: game id, board game type, asset id, and the current board and run ids.
 * It also holds the extra pick balance, every item's state, and per-board info carrying final
 * rewards.
 */
using Slots.Common.API.Model.BoardGameTrigger;
using Slots.Common.API.Model.XBlast;
using System.Collections.Generic;

namespace Slots.Common.API.Model.BlastBoard
{
    public class BlastBoardInfoResponse
    {
        public long BlastGameId { get; set; }
        public BoardGameType GameType { get; set; }
        public long AssetId { get; set; }
        public int CurrentBoardId { get; set; }
        public int BoardRunId { get; set; }
        public BlastBoardExtraPickBalance ExtraPickBalance { get; set; }
        public IList<ItemInfoResponse> Items { get; set; }
        public IList<BoardInfoResponse> Boards { get; set; }
    }
}
