/*
 * Lists the active tournament runs. Each run has join and board flags, millisecond timers, a score
 * threshold, untyped extra data and the user's score and rank.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Tournaments
{
    public class ActiveTournamentsResponse
    {
        public List<ActiveTournament> ContestRuns { get; set; }
    }

    public class ActiveTournament
    {
        public string RunId { get; set; }
        public string Name { get; set; }
        public List<string> Tags { get; set; }
        public bool Joined { get; set; }
        public bool InBoard { get; set; }
        public long TimeToStartMs { get; set; }
        public long TimeToFinishMs { get; set; }
        public long TimeLeftToJoinRunMs { get; set; }
        public long TimeLeftToEnterBoardMs { get; set; }
        public long DurationMs { get; set; }
        public long ScoreThreshold { get; set; }
        /// <summary>
        /// Typed as object, so its shape is not fixed here and readers must cast or inspect it.
        /// </summary>
        public object AdditionalData { get; set; }
        /// <summary>
        /// Holds the requesting user's standing in this run as a score and an integer rank.
        /// </summary>
        public ActiveTournamentUser User { get; set; }
    }

    public class ActiveTournamentUser
    {
        public long Score { get; set; }
        public int Rank { get; set; }
    }
}
