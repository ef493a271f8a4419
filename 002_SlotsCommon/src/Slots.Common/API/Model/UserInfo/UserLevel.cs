/*
 * Describes level data: the level number, a level-up flag, experience bounds and the next level's
 * reward.
 */
namespace Slots.Common.API.Model.UserInfo
{
    public class UserLevel
    {
        public long nextLevelReward { get; set; }
        public int level { get; set; }
        public bool levelUp { get; set; }
        public double nextLevelExperience { get; set; }
        public double prevLevelExperience { get; set; }
    }
}
