/*
 * Board state of a blast game. It holds the items by position, FinalBundleId and
 * FinalCycleBundleId, and the current board's position and id. It also holds the total board
 * count, the extra picks amount and a status.
 */
namespace Slots.Common.API.Model.XBlast.Api.Response.GameBoardInfo
{
    public class XBlastGameBoardInfoResponse
    {
        public XBlastGameItemInfo[] Items { get; set; }
        public long BlastGameId { get; set; }
        public long AssetId { get; set; }
        public long FinalBundleId { get; set; }
        public long FinalCycleBundleId { get; set; }
        public int CurrentBoardPosition { get; set; }
        public long CurrentBoardId { get; set; }
        public int TotalBoardsAmount { get; set; }
        public int ExtraPicksAmount { get; set; }
        public SlotGameBoardStatus Status { get; set; }
    }
}
