/*
 * Holds an array of property name and value pairs.
 */
namespace Slots.Common.API.Model.Missions.Milestones
{
    public class GoalDto
    {
        public GoalValueDto[] values;
    }
}
