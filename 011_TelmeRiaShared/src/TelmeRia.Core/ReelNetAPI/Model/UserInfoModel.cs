namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>The user's status and level after a spin, as the spin answer gives them (the level update of the slot reads it).</summary>
    public class UserInfoModel
    {
        public double BalanceInCoins { get; set; }
        public double Experience { get; set; }
        public double ExperienceMultiplier { get; set; }
        public int Level { get; set; }
        public bool LevelUp { get; set; }
        public long LevelUpRewards { get; set; }
        public long NextLevelReward { get; set; }
        public double NextLevelExperience { get; set; }
        public double PrevLevelExperience { get; set; }
    }
}
