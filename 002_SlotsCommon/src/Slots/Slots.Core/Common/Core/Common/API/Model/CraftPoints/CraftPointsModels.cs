/*
 * Craft points models: a request naming a point type and album, an init payload with the current
 * bar, and an update payload with rewards, a from-to step, round, milestones and an optional
 * timer. CraftPointsBar and CraftPointsUserState have the same four members but are separate
 * classes, so moving data between them means copying each field.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.CraftPoints
{
    public class CraftPointsRequest
    {
        public string pointType;
        public long albumId;
    }
    
    public class CraftPointsInitPayloadModel
    {
        public string PointType { get; set; }
        public CraftPointsBar Bar { get; set; }
    }
    
    public class CraftPointsPayloadModel
    {
        public string PointType { get; set; }
        public IList<BenefitInfo> Rewards { get; set; }
        /// <summary>
        /// Nullable, so an absent value differs from 0.
        /// </summary>
        public int? TargetPointsAchieved { get; set; }
        public Step Step { get; set; }
        public long Round { get; set; }
        public IList<CraftPointsMilestone> Milestones { get; set; }
        /// <summary>
        /// Nullable timer, where null and 0 mean different things.
        /// </summary>
        public long? RemainingTimerMillis { get; set; }
    }
    
    public class Step
    {
        public int From { get; set; }
        public int To { get; set; }
    }
    
    public class CraftPointsBar
    {
        public long Balance { get; set; }
        public IList<CraftPointsMilestone> Milestones { get; set; }
        public long Round { get; set; }
        public long? RemainingTimerMillis { get; set; }
    }

    public class CraftPointsMilestone
    {
        public long RewardBundle { get; set; }
        public int Position { get; set; }
    }

    public class CraftPointsUserState
    {
        public long Balance { get; set; }
        public IList<CraftPointsMilestone> Milestones { get; set; }
        public long Round { get; set; }
        public long? RemainingTimerMillis { get; set; }
    }
}
