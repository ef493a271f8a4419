/*
 * Goal status of a power item, each tagged with a string; Unknown comes first, so it is 0 and the
 * default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.CollectiblesRuleEngine
{
    public enum PowerItemGoalStatusType
    {
        [Value("UNKNOWN")]
        Unknown,
        [Value("IN_PROGRESS")]
        PowerItemInProgress,
        [Value("COMPLETED_MILESTONE")]
        PowerItemCompletedMilestone,
        [Value("COMPLETE")]
        PowerItemCompleted,
    }
}
