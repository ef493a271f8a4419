/*
 * Task with rule, task and lane ids, a status and a goal; state is an untyped object.
 */
namespace Slots.Common.API.Model.Missions.Milestones
{
    public class TaskInfoDto
    {
        public string ruleId;
        public string taskId;
        public string laneId;
        public string status;
        public GoalDto goal;
        public object state;
    }
}
