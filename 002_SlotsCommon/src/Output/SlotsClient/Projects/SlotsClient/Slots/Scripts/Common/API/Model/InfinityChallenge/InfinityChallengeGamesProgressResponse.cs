/*
 * Reports progress through an Infinity Challenge game along the same tree as
 * InfinityChallengeGames: locations with a status string, each holding boards that record the
 * spot, option, status and reward. Also declared here are the board reward type, skip card counts,
 * and the step notification that spin responses use too.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeGamesProgressResponse
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public IEnumerable<LocationProgressInfoResponse> Locations { get; set; }

        public NotificationMessage StepNotification { get; set; }
        
        public RewardInfoResponse TotalRewardInfo { get; set; }
        
        public int Round { get; set; }
    }

    public class LocationProgressInfoResponse
    {
        public int Id { get; set; }

        public string Status { get; set; }

        public IEnumerable<BoardProgressInfoResponse> Boards { get; set; }
    }

    public class BoardProgressInfoResponse
    {
        public int Id { get; set; }
        
        public int SpotId { get; set; }
        
        public string Option { get; set; }
        
        /// <summary>
        /// Typed as object, so its shape is not fixed here; readers must inspect or cast it.
        /// </summary>
        public object Info { get; set; }
        
        public BoardRewardInfoResponse RewardInfo { get; set; }
        
        public string Status { get; set; }
        
        public bool NotFirstRoll { get; set; }
    }

    /// <summary>
    /// Inherits Coins, AccumulatedCoinReward and BundleId from RewardInfoResponse and adds badge
    /// URLs and a skip card count.
    /// </summary>
    public class BoardRewardInfoResponse : RewardInfoResponse
    {
        public BadgesUrl Urls { get; set; }

        public int SkipCardsCount { get; set; }
    }

    public class SkipCardsInfo
    {
        public int CardCount { get; set; }
        
        public int BoughtCardCount { get; set; }
    }

    public class NotificationMessage
    {
        public int Probability { get; set; }
        
        public int StepCount { get; set; }
        
        public string Type { get; set; }
    }
}
