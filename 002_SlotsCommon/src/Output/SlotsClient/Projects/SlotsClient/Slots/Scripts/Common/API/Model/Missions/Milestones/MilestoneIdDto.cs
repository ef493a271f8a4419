/*
 * Milestone id and its configuration id as strings.
 */
namespace Slots.Common.API.Model.Missions.Milestones
{
    public class MilestoneIdDto
    {
        public string milestoneId;
        public string milestoneConfigurationId;
    }
}
