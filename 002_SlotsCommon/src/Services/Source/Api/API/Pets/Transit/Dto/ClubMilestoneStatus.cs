/*
 * Names club milestone statuses. Completed is 0, so it is the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum ClubMilestoneStatus
    {
        [Value("COMPLETED")] Completed = 0,
        [Value("FUTURE")] Future = 1,
        [Value("EXPIRED")] Expired = 2,
        [Value("PASSED")] Passed = 3
    }
}
