/*
 * Names the kinds of game board item. Unknown is 0 and is the default.
 */
namespace Slots.Common.API.Model.XBlast
{
    public enum XBlastGameItemType
    {
        Unknown,
        Empty,
        Small_Prize,
        Grand_Prize,
        Available,
        Delay_Small_Prize,
    }
}
