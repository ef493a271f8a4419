/*
 * DTO form of AchievementInfo that holds its goals as a collection of AchievementsGoalDetailsDto
 * instead of an array.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.Achievements.Dto
{
    public class AchievementInfoDto
    {
        public long AchievementId { get; set; }
        public string PackageId { get; set; }
        public ICollection<AchievementsGoalDetailsDto> GoalInfoList { get; set; }
    }
}
