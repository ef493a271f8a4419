/*
 * Result of one wheel spin against a guardian, copied from either spin response model along with
 * rewards the caller has already resolved. The monster overload leaves GuardianRewards null while
 * the guardian overload sets it. IsDefeated is the only computed value.
 */
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.API.Model.MonsterMiniGame;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.GuardianGame
{
    public class GuardianShotInfo
    {
        public int GuardianId { get; private set; }
        public int WheelSectorId { get; private set; }
        public int ShotCount { get; private set; }
        public int Damage { get; private set; }
        public int TotalDamage { get; private set; }
        public int Health { get; private set; }
        public int SpinCount { get; private set; }
        public SkuRewards SpinRewards { get; private set; }
        
        public SkuRewards GuardianRewards { get; private set; }
        
        /// <summary>
        /// Health at zero or below counts as defeated, so a reply with Health -5 still gives true.
        /// </summary>
        public bool IsDefeated => Health <= 0;

        public void Initialize(MonsterMiniGameSpinResponse response, SkuRewards spinRewards)
        {
            // MonsterId is stored as GuardianId, so both models fill the same field.
            GuardianId = response.MonsterId;
            WheelSectorId = response.WedgeNumber;
            ShotCount = response.ShotNumber;
            Damage = response.Damage;
            TotalDamage = response.TotalDamage;
            Health = response.Health;
            SpinCount = response.SpinNumber;
            SpinRewards = spinRewards;
        }
        
        public void Initialize(GuardianGameSpinResponse response, SkuRewards spinRewards, SkuRewards guardianRewards)
        {
            GuardianId = response.GuardianId;
            WheelSectorId = response.WedgeNumber;
            ShotCount = response.ShotNumber;
            Damage = response.Damage;
            TotalDamage = response.TotalDamage;
            Health = response.Health;
            SpinCount = response.SpinNumber;
            SpinRewards = spinRewards;
            GuardianRewards = guardianRewards;
        }
    }
}
