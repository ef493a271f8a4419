/*
 * Maps milestone response DTOs, which have settable properties, into models whose get-only
 * properties are set in constructors. LegionsMilestoneInfoModel copies the target and threshold
 * values and builds one LegionsMilestoneModel per milestone, marking it rewarded when its
 * TargetScore appears in RewardedTargets. Each milestone model wraps its place-range rewards in
 * turn. PreviousMilestonesInfo is not copied into the info model;
 * LegionsPreviousMilestoneInfoModel wraps it separately.
 */
using Slots.Common.API.Model.Legions.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.API.Model.Legions
{
    public class LegionsMilestoneInfoModel
    {
        public long NearestTarget { get; }
        public long ThresholdForReward { get; }
        public IReadOnlyCollection<LegionsMilestoneModel> Milestones { get; }

        /// <summary>
        /// ToList runs before AsReadOnly, so the collection is fixed at construction and later
        /// changes to the response's sequences are not seen. A null Milestones throws, and a null
        /// RewardedTargets throws as soon as any milestone is processed.
        /// </summary>
        public LegionsMilestoneInfoModel(LegionsMilestoneInfoResponse milestoneInfo)
        {
            NearestTarget = milestoneInfo.NearestTarget;
            ThresholdForReward = milestoneInfo.ThresholdForReward;
            // For example, milestones with targets 100, 200 and 300 and RewardedTargets [200] give
            // IsRewarded values of false, true and false. Any scans the whole rewarded list for
            // each milestone, and duplicates in that list change nothing.
            Milestones = milestoneInfo.Milestones
                .Select(milestone => new LegionsMilestoneModel(milestone, milestoneInfo.RewardedTargets.Any(reward => reward == milestone.TargetScore)))
                .ToList()
                .AsReadOnly();
        }
    }

    public class LegionsMilestoneInfoResponse
    {
        public long NearestTarget { get; set; }
        public long ThresholdForReward { get; set; }
        public IEnumerable<LegionsMilestoneResponse> Milestones { get; set; }
        public IEnumerable<long> RewardedTargets { get; set; }
        public LegionsPreviousInfoResponse PreviousMilestonesInfo { get; set; }
    }

    public class LegionsMilestoneModel
    {
        public long TargetScore { get; }
        public IReadOnlyCollection<LegionsMilestoneRewardModel> MilestoneRewards { get; }
        public bool IsRewarded { get; }

        public LegionsMilestoneModel(LegionsMilestoneResponse milestone, bool isRewarded)
        {
            TargetScore = milestone.TargetScore;
            IsRewarded = isRewarded;
            // RewardsByPlaceRanges must be non-null. Each range becomes its own reward model, kept
            // in the source order.
            MilestoneRewards = milestone.RewardsByPlaceRanges
                .Select(reward => new LegionsMilestoneRewardModel(reward))
                .ToList()
                .AsReadOnly();
        }
    }

    public class LegionsMilestoneResponse
    {
        public long TargetScore { get; set; }
        public IEnumerable<LegionsMilestoneRewardResponse> RewardsByPlaceRanges { get; set; }
    }

    public class LegionsMilestoneRewardModel
    {
        public int PlaceFrom { get; }
        public int PlaceTo { get; }
        public int BundleId { get; }

        public LegionsMilestoneRewardModel(LegionsMilestoneRewardResponse milestoneReward)
        {
            PlaceFrom = milestoneReward.PlaceFrom;
            PlaceTo = milestoneReward.PlaceTo;
            BundleId = milestoneReward.BundleId;
        }
    }

    public class LegionsMilestoneRewardResponse
    {
        public int PlaceFrom { get; set; }
        public int PlaceTo { get; set; }
        public int BundleId { get; set; }
    }
    
    public class LegionsPreviousInfoResponse
    {
        public long Threshold { get; set; }
        public long FirstMilestoneScore { get; set; }
        public long LastMilestoneScore { get; set; }
    }

    public class LegionsPreviousMilestoneInfoModel
    {
        public long Threshold { get; }
        public long FirstMilestoneScore { get; }
        public long LastMilestoneScore { get; }

        /// <summary>
        /// A plain field copy, so a null response throws here.
        /// </summary>
        public LegionsPreviousMilestoneInfoModel(LegionsPreviousInfoResponse previousInfoResponse)
        {
            Threshold = previousInfoResponse.Threshold;
            FirstMilestoneScore = previousInfoResponse.FirstMilestoneScore;
            LastMilestoneScore = previousInfoResponse.LastMilestoneScore;
        }
    }
}
