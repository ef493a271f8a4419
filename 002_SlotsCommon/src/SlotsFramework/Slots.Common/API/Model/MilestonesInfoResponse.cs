/*
 * Describes milestone progress for one feature: an overall progress value with its keys, then
 * lanes that each carry an active flag and a type, and then each lane's milestones.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.Pet;

namespace Slots.Common.API.Model
{
    public class MilestoneInfoResponse
    {
        public int Progress { get; set; }
        public string ExternalKey { get; set; }
        public string FeatureName { get; set; }
        public IList<LaneResponse> Lanes { get; set; }
    }

    public class LaneResponse
    {
        public bool Active { get; set; }
        public LaneType Type { get; set; }
        public IList<MilestoneResponse> Milestones { get; set; }
    }

    public class MilestoneResponse
    {
        public long Id { get; set; }
        /// <summary>
        /// Threshold for this milestone, held as an int like Progress.
        /// </summary>
        public int Target { get; set; }
        public MilestoneReward Reward { get; set; }
        public ClubMilestoneStatus Status { get; set; }
        public MilestoneDisplayState DisplayState { get; set; }
        public SourceLaneType SourceLaneType { get; set; }
        /// <summary>
        /// Nullable; stays null when the response has no remaining timestamp.
        /// </summary>
        public long? RemainingTs { get; set; }
    }
}
