using System;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Widgets;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// A swipe table whose pages are scaled by their distance from the centre (a ScalableSwipeTableView): the item
    /// containers (the node ScalableItemId of each page) start at the given position; CentralItemChanged tells which
    /// page is in the centre.
    /// </summary>
    public class ScalableSwipeTable : SwipeTable
    {
        private readonly Vector2D _containerPosition;

        public event Action<int> CentralItemChanged;

        public ScalableSwipeTable(Game game, IDataViewBinding dataViewBinding, IScrollControlsBehavior controlsBehavior,
            Size itemSize, Vector2D containerPosition, string scalableItemId, int pagesCount, bool isPortraitOrientation)
            : base(game, dataViewBinding, controlsBehavior, itemSize, pagesCount, isPortraitOrientation)
        {
            _containerPosition = containerPosition;
            ScalableItemId = scalableItemId;
        }

        protected string ScalableItemId { get; }

        protected override TableNode CreateSwipeTableView()
        {
            var view = CreateScalableSwipeTableView();
            view.DefaultContainerPosition = _containerPosition;
            view.SwipeNext += () => OnIncreaseClicked(NavigationWayType.RewindOne);
            view.SwipePrevious += () => OnDecreaseClicked(NavigationWayType.RewindOne);
            view.CentralItemChanged += index => CentralItemChanged?.Invoke(index);
            return view;
        }

        protected virtual ScalableSwipeTableView CreateScalableSwipeTableView()
        {
            return new ScalableSwipeTableView(Game, DataViewBinding, PagesCount, ScalableItemId, IsPortraitOrientation);
        }
    }
}
