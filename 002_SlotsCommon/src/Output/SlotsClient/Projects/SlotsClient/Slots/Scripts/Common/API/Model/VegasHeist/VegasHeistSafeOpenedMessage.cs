/*
 * Safe opened event reusing CodeGoal and CodeSate beside lane and safe ids.
 */
namespace Slots.Common.API.Model.VegasHeist
{
    public class VegasHeistSafeOpenedMessage
    {
        public string laneId;
        public int safeId;
        public CodeGoal ruleGoal;
        public CodeSate ruleState;
    }
}
