/*
 * Pairs a rule id with a lane id, both of which TaskInfoDto also carries.
 */
namespace Slots.Common.API.Model.Missions.Milestones
{
    public class RuleMappingDto
    {
        public string ruleId;
        public string laneId;
    }
}
