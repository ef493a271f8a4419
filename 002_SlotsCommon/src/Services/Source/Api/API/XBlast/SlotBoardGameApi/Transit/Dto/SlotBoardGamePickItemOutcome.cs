/*
 * Names the outcomes of a pick. Unknown is 0 and is the default.
 */
namespace Slots.Common.API.Model.XBlast
{
    public enum SlotBoardGamePickItemOutcome
    {
        Unknown,
        Session_Completed,
        Session_Continued,
        Board_Completed,
    }
}
