/*
 * Trail game state as fetched by TrailGameApi.GetTrailGameInfo. It holds the game id, the current
 * board's id and name, the position, spot names, a status string and a tutorial flag. It also
 * holds one progress entry per board, and each entry carries a name, a status string and a coin
 * prize.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Trail
{
    public class TrailGameInfoResponse
    {
        public int AssetId { get; set; }
        public int BoardId { get; set; }
        public string BoardName { get; set; }
        public IEnumerable<TrailBoardInfo> BoardProgressList { get; set; }
        public int GameId { get; set; }
        public int Position { get; set; }
        public IEnumerable<string> SpotList { get; set; }
        public string Status { get; set; }
        public bool ShowTutorial { get; set; }
    }

    public class TrailBoardInfo
    {
        public int BoardId { get; set; }
        public string BoardName { get; set; }
        public string BoardStatus { get; set; }
        public TrailPrizeInfo PrizeInfo { get; set; }
    }

    public class TrailPrizeInfo
    {
        public long Coins { get; set; }
    }
}
