using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Api.Model
{
    // The user's level as the slot shows it.
    public class LevelInfoModel
    {
        public int Level { get; set; }
        public double Experience { get; set; }
        public double PrevLevelExperience { get; set; }
        public double NextLevelExperience { get; set; }
    }

    // What a spin changed in the user's level, with the level-up rewards when the level went up.
    public class LevelUpdateModel : LevelInfoModel
    {
        public double ExpMultiplier { get; set; }
        public long NextLevelReward { get; set; }
        public bool LevelUp { get; set; }
        public UserLevelUpdateRewardsInfoModel LevelUpdateRewards { get; set; } = UserLevelUpdateRewardsInfoModel.Empty;

        /// <summary>The level update that only sets the level as the level service gave it (no multiplier, no rewards).</summary>
        public static LevelUpdateModel FromInfo(LevelInfoModel info)
        {
            return new LevelUpdateModel
            {
                Level = info.Level,
                Experience = info.Experience,
                PrevLevelExperience = info.PrevLevelExperience,
                NextLevelExperience = info.NextLevelExperience
            };
        }
    }

    public class UserLevelUpdateRewardsInfoModel
    {
        public static readonly UserLevelUpdateRewardsInfoModel Empty =
            new UserLevelUpdateRewardsInfoModel(0, 0, 0, new List<LevelUpdateMultiplierModel>());

        public long BaseReward { get; }
        public long TotalReward { get; }
        public long UserCoinsBalance { get; }
        public List<LevelUpdateMultiplierModel> Multipliers { get; }

        public UserLevelUpdateRewardsInfoModel(long baseReward, long totalReward, long userCoinsBalance, List<LevelUpdateMultiplierModel> multipliers)
        {
            BaseReward = baseReward;
            TotalReward = totalReward;
            UserCoinsBalance = userCoinsBalance;
            Multipliers = multipliers ?? new List<LevelUpdateMultiplierModel>();
        }
    }

    public class LevelUpdateMultiplierModel
    {
    }

    // The extra win (big win, mega win...) the server gave a spin request.
    public class ExtraWinModel
    {
        public TelmeRia.Core.ReelNetAPI.ExtraWinType WinType { get; set; }
        public string RequestGUID { get; set; }
    }
}
