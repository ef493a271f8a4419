/*
 * Bingo board configuration: the cells, the card ids still to daub, the next and final bingo
 * rewards, per-card reward upgrades and a completed flag. Each cell's rarity, card id and bundle
 * id are nullable, so any of them may be absent. A cell lists its bingo lines as jagged int
 * arrays.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.BingoBoard
{
    public class BingoBoardConfigResponse
    {
        public BingoCellResponse[] BoardCells { get; set; }
        public long[] CardsToDaub { get; set; }
        public long NextBingoReward { get; set; }
        public long FinalBingoReward { get; set; }
        public List<BingoRewardUpgrade> BingoRewardUpgrades { get; set; }
        public bool Completed { get; set; }
    }

    public class BingoCellResponse
    {
        public int CellId { get; set; }
        public int? Rarity { get; set; }
        public long? CardId { get; set; }
        public long? BundleId { get; set; }
        public int[][] BingoLines { get; set; }
    }

    public class BingoRewardUpgrade
    {
        /// <summary>
        /// CardId is an int here but a nullable long on BingoCellResponse, so matching the two
        /// needs a conversion.
        /// </summary>
        public int CardId { get; set; }
        public long InitialReward { get; set; }
        public long UpgradedReward { get; set; }     
    }
}
