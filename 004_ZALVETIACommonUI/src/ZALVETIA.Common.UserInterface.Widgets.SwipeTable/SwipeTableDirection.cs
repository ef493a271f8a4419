namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// How a swipe table lays its pages out: side by side or one under the other.
    /// </summary>
    public enum SwipeTableDirection
    {
        Horizontal,
        Vertical
    }
}
