/*
 * Flip direction for paging; None means no flip.
 */
namespace ZALVETIA.Common.UserInterface.UserCenter
{
    public enum FlipDirection
    {
        None,
        Left,
        Right
    }
}
