/*
 * Names the stage statuses. Available is 0 and is the default.
 */
namespace Slots.Common.API.Model.SpotTheDiff
{
    public enum SpotTheDiffStageStatus
    {
        Available = 0,
        Locked = 1,
        Completed = 2
    }
}
