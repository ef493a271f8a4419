/*
 * Goal entry of an achievement with ids, rule id and description; UserState and Goal are plain
 * strings here, unlike the typed fields of AchievementsGoalDetailsDto.
 */
namespace Slots.Common.API.Model.Achievements
{
    public class AchievementGoalDetails
    {
        public long Id { get; set; }
        public string Guid { get; set; }
        public long RuleId { get; set; }
        public string Description { get; set; }
        public string UserState { get; set; }
        public string Goal { get; set; }
    }
}
