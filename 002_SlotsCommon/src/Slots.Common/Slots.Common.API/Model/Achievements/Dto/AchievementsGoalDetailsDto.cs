/*
 * DTO form of a goal entry whose UserState and Goal are typed as AchivementsUserState and UserGoal
 * rather than the strings in AchievementGoalDetails.
 */
using Slots.Common.API.Model.XBlast.Messaging;
namespace Slots.Common.API.Model.Achievements.Dto
{
    public class AchievementsGoalDetailsDto
    {
        public long Id { get; set; }
        public string Guid { get; set; }
        public long RuleId { get; set; }
        public string Description { get; set; }
        public AchivementsUserState UserState { get; set; }
        public UserGoal Goal { get; set; }
    }
}
