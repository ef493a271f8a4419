/*
 * Data shapes for a feature-map reply: the map id, its total reward, whether a bonus was created,
 * the features placed on the map and the steps along it. A separate message carries only a map id.
 * Steps point to features through FeatureId. Features and steps each carry a Position and a Status
 * string.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.FeatureMap
{
    public class FeatureMapResponse
    {
        public long MapId { get; set; }
        public long TotalReward { get; set; }
        public bool BonusCreated { get; set; }
        public IEnumerable<Feature> Features { get; set; }
        public IEnumerable<Step> Steps { get; set; }
    }

    public class Feature
    {
        public long FeatureId { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public string Status { get; set; }
        public long RemainingTime { get; set; }
        public int BoardCount { get; set; }
        public int AchievedBoardCount { get; set; }
        public int StepLimit { get; set; }
        public long Reward { get; set; }
        public object AdditionalData { get; set; }
    }

    public class Step
    {
        public int Position { get; set; }
        public string Status { get; set; }
        public long FeatureId { get; set; }
    }

    public class StepFinishedMessage
    {
        public long MapId { get; set; }
    }
}
