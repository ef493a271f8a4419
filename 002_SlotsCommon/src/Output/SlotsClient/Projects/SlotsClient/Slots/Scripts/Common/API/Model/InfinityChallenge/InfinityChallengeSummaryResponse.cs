/*
 * Summarises an Infinity Challenge game type: completed missions, reward count, total coins won,
 * and for each completed board its id, a count and a bundle id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeSummaryResponse
    {
        public string GameType { get; set; }
        
        public int CompletedMissions { get; set; }
        
        public int RewardsCount { get; set; }
        
        public double TotalCoinsWon { get; set; }

        public IEnumerable<BoardCompletedInfo> BoardsCompleted { get; set; }
    }
    
    public class BoardCompletedInfo
    {
        public int Id { get; set; }

        public int Count { get; set; }

        public long BundleId { get; set; }
    }
}
