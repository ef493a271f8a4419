/*
 * One goal entry pairing a property name with a double value.
 */
namespace Slots.Common.API.Model.Missions.Milestones
{
    public class GoalValueDto
    {
        public string propertyName;
        public double value;
    }
}
