/*
 * Progress entry for one trail game: id, priority, achievement id, seconds left to finish and a
 * status enum.
 */
using Slots.Common.API.Model.Trail.ServiceDto;

namespace Slots.Common.API.Model.Trail
{
    public class TrailGameProgressResponseItem
    {
        public long TrailGameId { get; set; }
        public int Priority { get; set; }
        public int AchievementId { get; set; }
        public long TimeToFinishSec { get; set; }
        public TrailGameProgressStatus Status { get; set; }
    }
}
