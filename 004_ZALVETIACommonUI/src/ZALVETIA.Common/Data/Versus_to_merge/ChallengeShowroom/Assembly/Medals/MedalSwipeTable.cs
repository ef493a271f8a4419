/*
 * Passes its constructor arguments to ScalableSwipeTable unchanged and overrides the view factory.
 * The view it returns is a MedalSwipeTableView built from the same game, binding, page count, item
 * id and orientation.
 */
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.MVC;
using Slots.Common.Widgets;

#pragma warning disable CS3013

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Medals
{
    public class MedalSwipeTable : ScalableSwipeTable
    {
        public MedalSwipeTable(Game game, IDataViewBinding dataViewBinding,
            IScrollControlsBehavior controlsBehavior, Size itemSize, Vector2D containerPosition,
            string medalItemId, int medalsCount, bool isPortraitOrientation) :
            base(game, dataViewBinding, controlsBehavior, itemSize, containerPosition, medalItemId, medalsCount,
                isPortraitOrientation)
        {
        }

        protected override ScalableSwipeTableView CreateScalableSwipeTableView()
        {
            return new MedalSwipeTableView(Game, DataViewBinding, PagesCount, ScalableItemId, IsPortraitOrientation);
        }
    }
}
