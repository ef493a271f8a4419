/*
 * Per-guardian record filled from either server model; the id is also cast to GuardianNameType, so
 * enum values follow the server's numbering. The monster overload sets InitialCoinReward but no
 * rewards; the guardian overload sets rewards but leaves InitialCoinReward untouched, zero on a
 * new object.
 */
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.API.Model.MonsterMiniGame;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.GuardianGame
{
    public class GuardianData
    {
        public int GuardianId { get; set; }
        public GuardianNameType GuardianNameType { get; private set; }
        public bool IsKilled { get; private set; }
        public double InitialCoinReward { get; private set; }
        public double CoinReward { get; private set; }
        
        public SkuRewards GuardianRewards { get; private set; }

        public void Initialize(MonsterInfo monsterInfo)
        {
            GuardianId = monsterInfo.MonsterId;
            // An enum cast never fails, so an id with no named member still keeps its numeric
            // value.
            GuardianNameType = (GuardianNameType)monsterInfo.MonsterId;
            IsKilled = monsterInfo.Killed;
            CoinReward = monsterInfo.Amount;
            InitialCoinReward = monsterInfo.InitialAmount;
        }

        public void Initialize(GuardianInfo guardianInfo, SkuRewards guardianRewards)
        {
            GuardianId = guardianInfo.GuardianId;
            GuardianNameType = (GuardianNameType)guardianInfo.GuardianId;
            IsKilled = guardianInfo.Killed;
            CoinReward = guardianInfo.Amount;
            GuardianRewards = guardianRewards;
        }
    }
}
