/*
 * Result of an Infinity Challenge spin: spot and segment ids, the option, untyped extra info, a
 * step notification and the dice values. The same file declares mission details, a reward list
 * wrapper, and FinishInfo, which ProgressReducerSkuData reuses for its complete progress info.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeSpinResponse
    {
        public int SpotId { get; set; }
        
        public int SegmentId { get; set; }
        
        public string Option { get; set; }
        
        /// <summary>
        /// Declared as object, like BoardProgressInfoResponse.Info, so consumers must check its
        /// runtime type before use.
        /// </summary>
        public object Info { get; set; }

        public NotificationMessage StepNotification { get; set; }
        
        /// <summary>
        /// A plain int array, null when unset; its length is not fixed here.
        /// </summary>
        public int[] Dices { get; set; }
    }
    
    public class MissionInfo
    {
        public int MissionId { get; set; }
        
        public MissionTypeId MissionTypeId { get; set; }
        
        public string InstanceId { get; set; }
        
        public int RuleId { get; set; }
        
        public int RunId { get; set; }
        
        public int MachineId { get; set; }
        
        public string Name { get; set; }
        
        public string Description { get; set; }
        
        public string ImageUrl { get; set; }
        
        public double Value { get; set; }
        
        public double Progress { get; set; }
        
        public bool Achieved { get; set; }
    }

    public class RewardInfo
    {
        public IList<BenefitInfo> Rewards { get; set; }
    }

    public class FinishInfo
    {
        public int SkipCardCount { get; set; }
        
        public long Coins { get; set; }

        public IList<BenefitInfo> RewardResults { get; set; }
        
        public BadgesUrl Urls { get; set; }
    }
}
