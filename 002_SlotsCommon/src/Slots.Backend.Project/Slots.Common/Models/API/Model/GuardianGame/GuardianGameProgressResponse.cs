/*
 * Progress snapshot of a guardian game: the active guardian's id with current and total health,
 * the grand prizes per guardian with amount, killed flag and BenefitInfo rewards, the pool total,
 * the wheel as segments with a shot number and prize flag, and counters for spins, obtained spins,
 * rareness, promotion multiplier and damage.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.GuardianGame
{
    public class GuardianGameProgressResponse
    {
        public ActiveGuardianInfo Guardian { get; set; }
        public IEnumerable<GuardianInfo> GrandPrizes { get; set; }
        public long GrandPrizesPool { get; set; }
        public IEnumerable<GuardianSegmentInfo> Wheel { get; set; }
        public int Spins { get; set; }
        public int ObtainedSpins { get; set; }
        public int Rareness { get; set; }
        public int PromotionMultiplier { get; set; }
        public int Damage { get; set; }
    }

    public class ActiveGuardianInfo
    {
        public int Id { get; set; }
        public int Health { get; set; }
        public int TotalHealth { get; set; }
    }

    public class GuardianInfo
    {
        public int GuardianId { get; set; }
        public double Amount { get; set; }
        public bool Killed { get; set; }
        public IList<BenefitInfo> Rewards { get; set; }
    }

    public class GuardianSegmentInfo
    {
        public int ShotNumber { get; set; }
        public bool Prize { get; set; }
    }
}
