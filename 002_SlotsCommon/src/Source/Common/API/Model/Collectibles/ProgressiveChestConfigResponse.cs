/*
 * Holds the progressive chest state returned by both the info and claim calls, and derives two
 * values when it is constructed: the end date from the expiry timestamp, and the active milestone.
 * An ACTIVE promo milestone wins, then the first regular ACTIVE milestone. When neither exists and
 * every regular milestone is COMPLETED, the highest-index milestone is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.API.Model.Collectibles
{
    public class ProgressiveChestConfigResponse
    {
        private const string ActiveMilestoneStatus = "ACTIVE";
        private const string CompletedMilestoneStatus = "COMPLETED";

        public bool HasLabel { get; set; }
        public string ChallengeStatus { get; set; }
        public string LaneId { get; set; }
        public long ChallengeExpireTs { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public bool IsGoalAchieved { get; set; }

        public ProgressiveChestMilestoneResponse ActiveMilestone { get; }
        public ProgressiveChestPromoMilestoneResponse PromoMilestone { get; set; }
        public IList<ProgressiveChestMilestoneResponse> Milestones { get; set; }
        
        public ProgressiveChestConfigResponse(string laneId, long challengeExpireTs, string challengeStatus,
            bool? hasLabel, IList<ProgressiveChestMilestoneResponse> milestones, ProgressiveChestPromoMilestoneResponse promoMilestone, bool isGoalAchieved = false)
        {
            HasLabel = hasLabel ?? false;
            ChallengeStatus = challengeStatus;
            LaneId = laneId;
            ChallengeExpireTs = challengeExpireTs;
            // A null list becomes empty here, but GetActiveMilestone receives the original
            // argument, which may still be null.
            Milestones = milestones ?? new List<ProgressiveChestMilestoneResponse>();
            PromoMilestone = promoMilestone;
            IsGoalAchieved = isGoalAchieved;
            ActiveMilestone = GetActiveMilestone(milestones, promoMilestone);
            
            // The expiry is read as Unix milliseconds, so 60000 becomes one minute past the epoch.
            EndDate = DateTimeOffset.FromUnixTimeMilliseconds(challengeExpireTs);
        }

        private static ProgressiveChestMilestoneResponse GetActiveMilestone(IList<ProgressiveChestMilestoneResponse> milestones, ProgressiveChestPromoMilestoneResponse promoMilestone)
        {
            var milestoneWithActiveStatus = milestones?.FirstOrDefault(m => m?.MilestoneStatus == ActiveMilestoneStatus);
            var promoMilestoneWithActiveStatus = promoMilestone?.Milestone?.MilestoneStatus == ActiveMilestoneStatus ? promoMilestone : null;
            var activeMilestone = promoMilestoneWithActiveStatus?.Milestone ?? milestoneWithActiveStatus;

            // All returns true on an empty list, so that case also reaches the fallback and yields
            // null. A null element makes the check false.
            if (activeMilestone == null && milestones != null && milestones.All(m => m?.MilestoneStatus == CompletedMilestoneStatus))
            {
                activeMilestone = milestones.OrderByDescending(m => m.Index).FirstOrDefault();
            }

            return activeMilestone;
        }
    }
}
