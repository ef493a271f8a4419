/*
 * Result of one spin: the guardian, wedge and shot numbers, the damage dealt and the running
 * total, the remaining health, the spin number, and normal and grand rewards as BenefitInfo lists.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.GuardianGame
{
    public class GuardianGameSpinResponse
    {
        public int GuardianId { get; set; }
        public int WedgeNumber { get; set; }
        public int ShotNumber { get; set; }
        public int Damage { get; set; }
        public int TotalDamage { get; set; }
        public int Health { get; set; }
        public int SpinNumber { get; set; }
        public IList<BenefitInfo> RewardInfoList { get; set; }
        public IList<BenefitInfo> GrandRewardInfoList { get; set; }
    }
}
