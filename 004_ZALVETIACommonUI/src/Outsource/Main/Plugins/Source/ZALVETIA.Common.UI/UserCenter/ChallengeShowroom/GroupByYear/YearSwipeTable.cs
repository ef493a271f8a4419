using Monosyne;
using Monosyne.MVC;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    /// <summary>
    /// The year picker of the challenge showroom: a vertical swipe table with a page a year; up goes to the
    /// year before, down to the year after.
    /// </summary>
    public class YearSwipeTable : SwipeTable
    {
        private readonly IScrollControlsBehavior _controlsBehavior;

        public YearSwipeTable(Game game, IDataViewBinding dataViewBinding, IScrollControlsBehavior controlsBehavior,
            Size itemSize, int pagesCount, bool isPortraitOrientation)
            : base(game, dataViewBinding, controlsBehavior, itemSize, pagesCount, isPortraitOrientation, SwipeTableDirection.Vertical)
        {
            _controlsBehavior = controlsBehavior;
        }

        /// <summary>Shows the navigation controls the year the table is on.</summary>
        public void UpdateScrollControls()
        {
            _controlsBehavior.Update(CurrentIndex);
        }

        public void ClickUp()
        {
            OnDecreaseClicked(NavigationWayType.RewindOne);
        }

        public void ClickDown()
        {
            OnIncreaseClicked(NavigationWayType.RewindOne);
        }
    }
}
