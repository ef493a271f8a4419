/*
 * Wraps one MilestoneDto in a field named milestone.
 */
namespace Slots.Common.API.Model.Missions.Milestones
{
    public class MilestoneWrapperDto
    {
        public MilestoneDto milestone;
    }
}
