/*
 * Event score table: the response carries a source type, an average bet and a list of events, each
 * listing a fixed score per challenge type and score ranges keyed by bet multiplier with a normal
 * and a boosted score.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.EventScore
{
    public class EventScoreResponse
    {
        public string SourceType { get; set; }
        public double AverageBet { get; set; }
        public IList<Event> Events { get; set; }
    }

    public class Event
    {
        public string EventType { get; set; }
        public IList<ChallengeScoreType> ChallengeScore { get; set; }
        public IList<ScoreRanges> ScoreRanges { get; set; }
    }

    public class ChallengeScoreType
    {
        public string ChallengeType { get; set; }
        public int Score { get; set; }
    }

    public class ScoreRanges
    {
        public double BetMultiplier { get; set; }
        public int Score { get; set; }
        public int BoostedScore { get; set; }
    }
}
