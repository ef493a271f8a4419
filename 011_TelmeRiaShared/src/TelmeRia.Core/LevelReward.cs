using Slots.Common.API.Model.Machine;
using Slots.Common.Slot.Model;

namespace TelmeRia.Core
{
    /// <summary>The message that a level up's reward is to be shown: the coins rewarded, the boost level-up info
    /// and the rate status; whoever shows it takes a reference on the awaiter while it does.</summary>
    public class LevelReward
    {
        public LevelReward(Awaiter<bool> awaiter, LevelRewards rewards, BoostLevelUpInfo boostLevelUpInfo, RateStatus rateStatus)
        {
            Awaiter = awaiter;
            Rewards = rewards;
            BoostLevelUpInfo = boostLevelUpInfo;
            RateStatus = rateStatus;
        }

        public Awaiter<bool> Awaiter { get; }
        public LevelRewards Rewards { get; }
        public BoostLevelUpInfo BoostLevelUpInfo { get; }
        public RateStatus RateStatus { get; }
    }
}
