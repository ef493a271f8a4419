/*
 * Board message kinds: user joined, score updated or current state; untagged, 0 to 2.
 */
namespace Slots.Common.API.Model.Legions.Enums
{
    public enum LegionsBoardMessageType
    {
        User_Joined,
        Score_Updated,
        Current_State
    }
}
