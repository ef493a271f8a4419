/*
 * User cycle status, untagged; Uncertain is 0 and the default value.
 */
namespace Slots.Common.API.Model.Legions.Enums
{
    public enum LegionsUserCycleStatus
    {
        Uncertain,
        Joined,
        Available,
        Pending
    }
}
