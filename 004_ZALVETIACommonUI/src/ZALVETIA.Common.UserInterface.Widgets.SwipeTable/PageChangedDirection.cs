namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// Where a swipe table went from its page: to the previous one (left, up) or to the next one (right, down).
    /// </summary>
    public enum PageChangedDirection
    {
        Left,
        Right,
        Up,
        Down
    }
}
