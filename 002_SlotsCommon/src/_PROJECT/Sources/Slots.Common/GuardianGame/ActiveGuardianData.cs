/*
 * Snapshot of the guardian currently being fought: health numbers from the server's active record
 * plus a GuardianData built from the matching entry in a list of infos. One Initialize overload
 * takes the monster models; the other takes the guardian models and resolves rewards through a
 * rewards transaction.
 */
using System.Linq;
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.RewardsCommon;

namespace Slots.Common.GuardianGame
{
    public class ActiveGuardianData
    {
        public GuardianData GuardianData { get; private set; }

        /// <summary>
        /// Computed on every read: TotalHealth 100 and Health 30 give 70.
        /// </summary>
        public int TotalDamage => TotalHealth - Health;
        public int Health { get; private set; }
        public int TotalHealth { get; private set; }

        public void Initialize(API.Model.MonsterMiniGame.ActiveMonsterInfo activeMonsterInfo, System.Collections.Generic.IEnumerable<API.Model.MonsterMiniGame.MonsterInfo> monsterInfos)
        {
            Health = activeMonsterInfo.Health;
            TotalHealth = activeMonsterInfo.TotalHealth;
            GuardianData = new GuardianData();
            // FirstOrDefault yields null when no entry has the active id.
            GuardianData.Initialize(monsterInfos.FirstOrDefault(i => i.MonsterId == activeMonsterInfo.Id));
        }

        public void Initialize(ActiveGuardianInfo activeMonsterInfo, System.Collections.Generic.IEnumerable<GuardianInfo> monsterInfos, IRewardsReaderTransaction rewardsTransaction)
        {
            Health = activeMonsterInfo.Health;
            TotalHealth = activeMonsterInfo.TotalHealth;
            GuardianData = new GuardianData();

            var guardianInfo = monsterInfos.FirstOrDefault(i => i.GuardianId == activeMonsterInfo.Id);

            // When no entry matches, guardianInfo?.Rewards passes null as the key to GetByKey.
            GuardianData.Initialize(guardianInfo, rewardsTransaction.GetByKey(guardianInfo?.Rewards));
        }
    }
}
