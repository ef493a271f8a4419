/*
 * Score configuration grouped by run: each entry pairs a run id with event names and the long
 * score reward for each event.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsTriggerScoreResponse
    {
        public List<TournamentsEventScoresConfig> EventScoresByRunId { get; set; }
    }

    public class TournamentsEventScoresConfig
    {
        public string RunId;
        public List<TournamentsScoreConfig> EventScore { get; set; }
    }

    public class TournamentsScoreConfig
    {
        public string EventName { get; set; }
        public long ScoreReward { get; set; }
    }
}
