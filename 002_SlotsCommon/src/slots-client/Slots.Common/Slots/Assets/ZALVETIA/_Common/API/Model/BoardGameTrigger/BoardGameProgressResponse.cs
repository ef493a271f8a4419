/*
 * Progress toward a board game trigger: game and asset ids, a finish time in seconds, a status,
 * and an achievement tied to a rule id and a lane id. The achievement condition carries a bar size
 * and a bar position as doubles, plus a list of bet thresholds. These types hold values only and
 * compute nothing.
 */
using Slots.Common.API.Model.BlastBoard;
using System.Collections.Generic;

namespace Slots.Common.API.Model.BoardGameTrigger
{
    public class BoardGameProgressResponse
    {
        public long GameId { get; set; }
        public long FinishGameTimeSec { get; set; }
        public long AssetId { get; set; }
        public BoardGameProgressStatus Status { get; set; }
        public BoardGameProgressAchievement Achievement { get; set; }
    }

    public class BoardGameProgressAchievement
    {
        public long RuleId { get; set; }
        public string LaneId { get; set; }
        public BoardGameProgressCondition Condition { get; set; }
    }

    public class BoardGameProgressCondition
    {
        public double BarSize { get; set; }
        public double BarPosition { get; set; }
        public IList<double> BetFroms { get; set; }
    }
}
