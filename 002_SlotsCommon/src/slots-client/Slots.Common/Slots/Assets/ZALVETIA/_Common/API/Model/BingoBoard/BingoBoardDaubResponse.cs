/*
 * Result of daubing one cell: the cell and card, any bingo lines it completed as jagged int
 * arrays, and the granted rewards as benefit infos.
 */
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.BingoBoard
{
    public class BingoBoardDaubResponse
    {
        public int CellId { get; set; }
        public long CardId { get; set; }
        public int[][] CompletedBingoLines { get; set; }
        public BingoRewardResponse DaubRewardResult { get; set; }
    }

    public class BingoRewardResponse
    {
        public BenefitInfo[] Rewards { get; set; }
    }
}
