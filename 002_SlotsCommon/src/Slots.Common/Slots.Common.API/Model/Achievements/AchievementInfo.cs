/*
 * Achievement with its id, package id and an array of goal details.
 */
namespace Slots.Common.API.Model.Achievements
{
    public class AchievementInfo
    {
        public long AchievementId { get; set; }
        public string PackageId { get; set; }
        public AchievementGoalDetails[] GoalInfoList { get; set; }
    }
}
