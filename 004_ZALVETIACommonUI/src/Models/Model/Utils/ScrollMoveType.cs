/*
 * Scroll step amounts. One, Two and Five hold values equal to their step counts, while ToEnd uses
 * 6, the value right after Five.
 */
namespace ZALVETIA.Common.Model.Utils
{
    public enum ScrollMoveType
    {
        None = 0,
        One = 1,
        Two = 2,
        Five = 5,
        ToEnd = 6
    }
}
