namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// How a navigation control moves a swipe table: one page at a time or to the first/last page.
    /// </summary>
    public enum NavigationWayType
    {
        RewindOne,
        RewindAll
    }
}
