/*
 * Swipe table for tutorials that builds its view as a SwipeTableNode. Swiping forward or back
 * moves exactly one page through the base increase and decrease handlers.
 */
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public class SwipeTableTutorial : SwipeTable
    {
        
        private readonly ScreenManager _screenManager;
        public SwipeTableTutorial(ScreenManager screenManager, Game game, IDataViewBinding dataViewBinding, IScrollControlsBehavior controlsBehavior, 
            Size itemSize, int pagesCount, bool isPortraitOrientation, SwipeTableDirection direction =  SwipeTableDirection.Horizontal) : base(game, dataViewBinding, controlsBehavior, itemSize, pagesCount, isPortraitOrientation, direction )
        {
            _screenManager = screenManager;
        }

        /// <summary>
        /// The orientation flag passed to the node is read from the screen manager when the view is
        /// built, not taken from the constructor argument.
        /// </summary>
        protected override TableNode CreateSwipeTableView()
        {
            var tableNode = new SwipeTableNode(Game, DataViewBinding, _screenManager.IsPortraitOrientation);
            tableNode.SwipeNext += () =>
            {
                // RewindOne limits each swipe to a single-page step.
                OnIncreaseClicked(NavigationWayType.RewindOne);
            };
            tableNode.SwipePrevious += () =>
            {
                OnDecreaseClicked(NavigationWayType.RewindOne);
            };
            return tableNode;
        }
    }
}
