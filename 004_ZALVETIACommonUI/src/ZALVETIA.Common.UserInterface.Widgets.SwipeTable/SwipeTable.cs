/*
 * Keeps the index of the page shown and scrolls a fixed-size table view to that page. Clicks from
 * the controls behavior and swipes on the view all go through GoToPage. GoToPage drops indices
 * that are out of range or unchanged, then tells the behavior, scrolls and raises PageChanged.
 * Setting CurrentIndex clamps instead and raises no event. Only Initialize creates the table, so
 * SetSwipeDuration needs it first. Before Initialize, index changes reach the controls but scroll
 * nothing.
 */
using System;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Widgets;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// A table of pages shown one at a time: its navigation controls (and swipes on it) move it a page, to the first
    /// or last page, or to a page by its index; it scrolls to that page, tells the controls, and raises PageChanged.
    /// </summary>
    public class SwipeTable : IDisposable
    {
        protected readonly Game Game;

        private readonly IScrollControlsBehavior _controlsBehavior;
        private readonly Size _itemSize;
        private readonly int _pagesCount;
        private readonly SwipeTableDirection _direction;
        /// <summary>
        /// Null until Initialize creates it. UpdateView and Dispose both allow for that.
        /// </summary>
        private TableNode _scrollTable;
        private int _currentIndex;

        public event Action<PageChangedDirection> PageChanged;

        public SwipeTable(Game game, IDataViewBinding dataViewBinding, IScrollControlsBehavior controlsBehavior, Size itemSize,
            int pagesCount, bool isPortraitOrientation, SwipeTableDirection direction = SwipeTableDirection.Horizontal)
        {
            Game = game;
            DataViewBinding = dataViewBinding;
            _controlsBehavior = controlsBehavior;
            _itemSize = itemSize;
            _pagesCount = pagesCount;
            IsPortraitOrientation = isPortraitOrientation;
            _direction = direction;

            _controlsBehavior.IncreaseClicked += OnIncreaseClicked;
            _controlsBehavior.DecreaseClicked += OnDecreaseClicked;
            _controlsBehavior.ChangeIndexClicked += OnChangeIndexClicked;
        }

        public IDataViewBinding DataViewBinding { get; }

        public AbstractNode SceneView => _scrollTable;

        public int PagesCount => _pagesCount;

        protected bool IsPortraitOrientation { get; }

        public int CurrentIndex
        {
            get => _currentIndex;
            set
            {
                // Clamps into 0..pagesCount-1. With 5 pages, 7 becomes 4 and -2 becomes 0. With 0
                // pages, Min gives -1 and Max lifts it to 0. Unlike GoToPage, it raises no
                // PageChanged.
                _currentIndex = Math.Max(0, Math.Min(value, _pagesCount - 1));
                UpdateView();
            }
        }

        /// <summary>
        /// Builds the view, lays out its pages, then sends the behavior the current index, which
        /// CurrentIndex may already have changed before the table existed.
        /// </summary>
        public void Initialize()
        {
            _scrollTable = CreateTable();
            _scrollTable.DataModel = new PagesModel(_pagesCount, _direction);
            _controlsBehavior.Update(_currentIndex);
        }

        /// <summary>
        /// Needs Initialize first, since it reads the frame pulse of the table and replaces its
        /// scroll-to behavior with one of the given duration.
        /// </summary>
        public void SetSwipeDuration(int durationInMilliseconds)
        {
            var scrollToBehaviour = new InterpolateScrollToBehavior(_scrollTable.FramePulse);
            scrollToBehaviour.Action.DurationInMilliseconds = durationInMilliseconds;
            _scrollTable.ScrollToBehaviour = scrollToBehaviour;
        }

        protected virtual TableNode CreateSwipeTableView()
        {
            var swipeTableView = new SwipeTableViewV3(Game, DataViewBinding, IsPortraitOrientation);
            swipeTableView.SwipeNext += () => OnIncreaseClicked(NavigationWayType.RewindOne);
            swipeTableView.SwipePrevious += () => OnDecreaseClicked(NavigationWayType.RewindOne);
            return swipeTableView;
        }

        protected void OnIncreaseClicked(NavigationWayType navigationWay)
        {
            // RewindAll asks for the last index and RewindOne for the next one. From index 4 with
            // 5 pages it asks for 5, which GoToPage ignores.
            var index = navigationWay == NavigationWayType.RewindAll ? _pagesCount - 1 : _currentIndex + 1;
            GoToPage(index);
        }

        protected void OnDecreaseClicked(NavigationWayType navigationWay)
        {
            // RewindAll asks for index 0 and RewindOne for the previous one. From index 0 the
            // asked -1 is ignored by GoToPage.
            var index = navigationWay == NavigationWayType.RewindAll ? 0 : _currentIndex - 1;
            GoToPage(index);
        }

        private void OnChangeIndexClicked(int index)
        {
            GoToPage(index);
        }

        private void GoToPage(int index)
        {
            // Unlike the CurrentIndex setter, an index outside the pages is dropped, not clamped.
            // The same index also does nothing, so PageChanged fires only on a real move.
            if (index < 0 || index >= _pagesCount || index == _currentIndex)
            {
                return;
            }

            // The direction is taken before the index is overwritten. Moving from 1 to 3 counts as
            // forward, so a horizontal table raises Right and a vertical one Down.
            var forward = index > _currentIndex;
            _currentIndex = index;
            UpdateView();

            if (_direction == SwipeTableDirection.Vertical)
            {
                PageChanged?.Invoke(forward ? PageChangedDirection.Down : PageChangedDirection.Up);
            }
            else
            {
                PageChanged?.Invoke(forward ? PageChangedDirection.Right : PageChangedDirection.Left);
            }
        }

        private TableNode CreateTable()
        {
            // Each page is a fixed cell of the item size, and the bounds of the view are one item
            // in size, so it shows one page.
            var swipeTableView = CreateSwipeTableView();
            swipeTableView.BoundingRect = new Rectangle(_itemSize);
            swipeTableView.ScrollBehaviour = new BounceableScrollBehavior(swipeTableView.FramePulse);
            swipeTableView.DefaultColumnWidth = _itemSize.Width;
            swipeTableView.DefaultRowHeight = _itemSize.Height;
            swipeTableView.DefaultColumnResizeMode = ResizeMode.Fixed;
            swipeTableView.DefaultRowResizeMode = ResizeMode.Fixed;
            return swipeTableView;
        }

        private void UpdateView()
        {
            // The controls are told first, even while the table does not exist yet.
            _controlsBehavior.Update(_currentIndex);
            if (_scrollTable == null)
            {
                return;
            }

            // The offset is the index times the page size along the axis of the table. Index 2
            // with 300-wide horizontal pages scrolls to (600, 0).
            _scrollTable.ScrollTo(_direction == SwipeTableDirection.Vertical
                ? new Vector2D(0, _itemSize.Height * _currentIndex)
                : new Vector2D(_itemSize.Width * _currentIndex, 0));
        }

        /// <summary>
        /// Only the events of the behavior are detached here. The behavior itself is not disposed,
        /// but the table view is.
        /// </summary>
        public virtual void Dispose()
        {
            _controlsBehavior.IncreaseClicked -= OnIncreaseClicked;
            _controlsBehavior.DecreaseClicked -= OnDecreaseClicked;
            _controlsBehavior.ChangeIndexClicked -= OnChangeIndexClicked;
            _scrollTable?.Dispose();
        }

        /// <summary>The table's pages: one row of them, or one column.</summary>
        private class PagesModel : AbstractModel
        {
            public PagesModel(int pagesCount, SwipeTableDirection direction)
            {
                // For example, 4 vertical pages make 4 rows and 1 column, and 4 horizontal ones
                // make 1 row and 4 columns.
                RowsCount = direction == SwipeTableDirection.Vertical ? pagesCount : 1;
                ColumnsCount = direction == SwipeTableDirection.Vertical ? 1 : pagesCount;
            }
        }
    }
}
