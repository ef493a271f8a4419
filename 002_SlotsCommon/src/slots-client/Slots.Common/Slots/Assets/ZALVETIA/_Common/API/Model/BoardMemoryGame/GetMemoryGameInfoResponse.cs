/*
 * Memory board game state: the current board id and position, asset id, round, pick balance,
 * per-board info and the item list. Each board holds coins, a bundle id and an item counter. The
 * pick balance wraps a sequence of ExtraPicksBalanceItem entries. MemoryFreePicksInfo pairs an
 * amount with a cap.
 */
using Slots.Common.API.Model.ExtraPick;
using System.Collections.Generic;

namespace Slots.Common.API.Model.BoardMemoryGame
{
    public class GetMemoryGameInfoResponse
    {
        public int CurrentBoardId { get; set; }
        public long AssetId { get; set; }
        public int CurrentBoardPosition { get; set; }
        public MemoryPickBalance PickBalance { get; set; }
        public int Round { get; set; }
        public IList<MemoryBoardInfo> Boards { get; set; }
        public IList<MemoryGameItem> Items { get; set; }
    }
    public class MemoryPickBalance
    {
        public IEnumerable<ExtraPicksBalanceItem> PickBalances { get; set; }        
    }

    public class MemoryBoardInfo
    {
        public long Coins { get; set; }
        public long BundleId { get; set; }
        public int ItemCounter { get; set; }
    }

    public class MemoryFreePicksInfo
    {
        public int Amount { get; set; }
        public int Cap { get; set; }
    }
}
