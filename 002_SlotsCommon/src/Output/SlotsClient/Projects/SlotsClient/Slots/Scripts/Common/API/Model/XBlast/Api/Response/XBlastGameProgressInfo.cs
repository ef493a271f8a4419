/*
 * Progress info for one blast game: game, asset and achievement ids, an extra picks amount, a
 * priority, a time to finish in seconds and a status.
 */
using Slots.Common.API.Model;
using Slots.Common.API.Model.BoardGameTrigger;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.XBlast.Api.Response
{
    public  class XBlastGameProgressInfo
    {
        public long BlastGameId { get; set; }
 
        public long AssetId { get; set; }
 
        public int ExtraPicksAmount { get; set; }
 
        public int Priority { get; set; }
 
        public int AchievementId { get; set; }
 
        public long TimeToFinishSec { get; set; }
 
        public BoardGameProgressStatus Status { get; set; }
    }
}
