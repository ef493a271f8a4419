/*
 * Holds only an array of TaskInfoDto tasks.
 */
namespace Slots.Common.API.Model.Missions.Milestones
{
    public class MilestoneProgressDto
    {
        public TaskInfoDto[] tasks;
    }
}
