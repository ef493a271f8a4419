/*
 * Models a treasure-hunt game's state: the current board and position, progress on each board, the
 * spots and their rewards, the step values, the extra-pick balance, the trail size and the round.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.ExtraPick;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.TreasureHunt
{
    public class GameInfoResponse
    {
        public int GameId { get; set; }
        public int BoardId { get; set; }
        public string BoardName { get; set; }
        public string Status { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// Each entry pairs a board's id, name and status with its prize rewards.
        /// </summary>
        public IEnumerable<BoardInfoResponse> BoardProgressList { get; set; }
        public IEnumerable<SpotInfoResponse> SpotList { get; set; }
        public IEnumerable<StepResponse> Steps { get; set; }
        public ExtraPickBalanceDto ExtraPickBalance { get; set; }
        public int TrailSize { get; set; }
        /// <summary>
        /// The explicit 0 only restates the int default.
        /// </summary>
        public int Round { get; set; } = 0;
    }

    public class BoardInfoResponse
    {
        public int BoardId { get; set; }
        public string BoardName { get; set; }
        public string BoardStatus { get; set; }
        public BoardPrizeInfoResponse PrizeInfo { get; set; }
    }

    /// <summary>
    /// Wraps the list of rewards for one board.
    /// </summary>
    public class BoardPrizeInfoResponse
    {
        public IList<BenefitInfo> Rewards { get; set; }
    }

    /// <summary>
    /// Links a spot id to the rewards placed on that spot.
    /// </summary>
    public class SpotInfoResponse
    {
        public int Id { get; set; }
        public IList<BenefitInfo> Rewards { get; set; }
    }

    /// <summary>
    /// Holds one step value as a single integer.
    /// </summary>
    public class StepResponse
    {
        public int Value { get; set; }
    }
}
