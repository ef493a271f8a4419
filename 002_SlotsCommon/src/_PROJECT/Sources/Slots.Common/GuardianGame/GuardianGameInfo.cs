/*
 * Builds the client view of a guardian mini-game from one progress response: counters, the wheel,
 * the active guardian and a GuardianData for each grand prize. The two Initialize overloads mirror
 * the monster response and the guardian response, the latter resolving rewards through a rewards
 * transaction. IsGameFinished treats a missing wheel or a missing active guardian as a finished
 * game.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.API.Model.MonsterMiniGame;
using Slots.Common.RewardsCommon;

namespace Slots.Common.GuardianGame
{
    public class GuardianGameInfo
    {
        /// <summary>
        /// Initialize only appends and never clears, so calling it twice on one object duplicates
        /// the entries.
        /// </summary>
        public List<GuardianData> MonsterDatas { get; } = new List<GuardianData>();
        public ActiveGuardianData ActiveGuardianData { get; private set; }
        public WheelInfo WheelInfo { get; private set; }
        public long GrandPrizePool { get; private set; }
        public int SpinCount { get; private set; }
        /// <summary>
        /// The only property with a public setter, so other code may change it after Initialize.
        /// </summary>
        public int ObtainedSpins { get; set; }
        public int Rarity { get; private set; }
        public int PromotionMultiplier { get; private set; }

        public bool IsGameFinished => WheelInfo == null || ActiveGuardianData == null;

        public void Initialize(MonsterMiniGameProgressResponse gameProgressResponse)
        {
            SpinCount = gameProgressResponse.Spins;
            ObtainedSpins = gameProgressResponse.ObtainedSpins;
            Rarity = gameProgressResponse.Rareness;
            // The wheel exists only when the response has one; the ?. call skips initialization
            // otherwise.
            WheelInfo = gameProgressResponse.Wheel != null ? new WheelInfo() : null;
            WheelInfo?.Initialize(gameProgressResponse.Wheel);
            GrandPrizePool = gameProgressResponse.GrandPrizesPool;
            PromotionMultiplier = gameProgressResponse.PromotionMultiplier;

            ActiveGuardianData = gameProgressResponse.Monster != null ? new ActiveGuardianData() : null;
            // The active guardian is looked up in the same GrandPrizes list that fills
            // MonsterDatas below.
            ActiveGuardianData?.Initialize(gameProgressResponse.Monster, gameProgressResponse.GrandPrizes);

            foreach (var monsterInfo in gameProgressResponse.GrandPrizes)
            {
                var monsterData = new GuardianData();
                monsterData.Initialize(monsterInfo);
                MonsterDatas.Add(monsterData);
            }
        }

        public void Initialize(GuardianGameProgressResponse gameProgressResponse, IRewardsReaderTransaction rewardsTransaction)
        {
            SpinCount = gameProgressResponse.Spins;
            ObtainedSpins = gameProgressResponse.ObtainedSpins;
            Rarity = gameProgressResponse.Rareness;
            WheelInfo = gameProgressResponse.Wheel != null ? new WheelInfo() : null;
            // This overload passes Damage to the wheel, where it multiplies each segment's shot
            // number into a weapon count.
            WheelInfo?.Initialize(gameProgressResponse.Wheel, gameProgressResponse.Damage);
            GrandPrizePool = gameProgressResponse.GrandPrizesPool;
            PromotionMultiplier = gameProgressResponse.PromotionMultiplier;

            ActiveGuardianData = gameProgressResponse.Guardian != null ? new ActiveGuardianData() : null;
            ActiveGuardianData?.Initialize(gameProgressResponse.Guardian, gameProgressResponse.GrandPrizes, rewardsTransaction);

            foreach (var monsterInfo in gameProgressResponse.GrandPrizes)
            {
                var monsterData = new GuardianData();
                // Each prize's rewards are looked up by its own Rewards key in the shared
                // transaction.
                monsterData.Initialize(monsterInfo, rewardsTransaction.GetByKey(monsterInfo.Rewards));
                MonsterDatas.Add(monsterData);
            }
        }

    }
}
