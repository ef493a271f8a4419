/*
 * Describes Infinity Challenge game layouts as a tree: a game holds locations, each location holds
 * boards, and each board holds spots plus reward info. SpotCount and SegmentCount are numbers
 * separate from the Spots sequence, and nothing here keeps them in step.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeGames
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public IEnumerable<LocationInfo> Locations { get; set; }

        public long RemainingTime { get; set; }
        
        public int AssetsId { get; set; }
    }

    public class LocationInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public IEnumerable<BoardInfo> Boards { get; set; }
    }

    public class BoardInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int SpotCount { get; set; }

        public int SegmentCount { get; set; }

        public IEnumerable<SpotInfo> Spots { get; set; }

        /// <summary>
        /// BoardRewardInfoResponse extends RewardInfoResponse, so this carries coins and a bundle
        /// id besides badge URLs.
        /// </summary>
        public BoardRewardInfoResponse RewardInfo { get; set; }
    }

    public class SpotInfo
    {
        public string OptionType { get; set; }
        
        public int Position { get; set; }
        
        public long BundleId { get; set; }
    }
}
