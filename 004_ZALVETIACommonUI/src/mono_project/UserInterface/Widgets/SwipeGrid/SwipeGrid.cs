/*
 * Shows a grid of pages one cell at a time in a scrolling table and moves between cells on arrow
 * clicks or swipes. Clicks from the controls behavior and swipes from the table both go through
 * OnClicked. OnClicked keeps the move inside the grid, raises PageChanged only on an actual move,
 * and scrolls to the cell's precomputed offset. Initialize must run before any navigation, since
 * it creates the table and the offset map; setting CurrentIndex jumps without animation and then
 * restores the configured scroll duration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Monosyne;
using Monosyne.MVC;
using Index = Monosyne.MVC.Index;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Models;
using Slots.Common.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Widgets.SwipeGrid
{
    public class SwipeGrid : IDisposable
    {
        protected readonly Game Game;

        private readonly IGridControlsBehavior _controlsBehavior;
        private readonly Size _itemSize;
        private TableNode _scrollTable;
        private IDictionary<Index, Vector2D> _cellPositions;
        private Index _currentIndex;
        private int _scrollToDuration;
        /// <summary>
        /// Holds the row and column counts, not the last index: a value of 3 rows allows rows 0 to
        /// 2.
        /// </summary>
        private Index _maxPageIndex;

        public event Action<CellChangedDirection> PageChanged;

        public Index CurrentIndex
        {
            get => _currentIndex;
            // Setting does not check bounds or raise PageChanged, unlike a click.
            set
            {
                _currentIndex = value;
                GoToIndex();
            }
        }

        public IDataViewBinding DataViewBinding { get; }

        public AbstractNode SceneView => _scrollTable;

        /// <summary>
        /// Subscribes to the behavior immediately, but the table and offset map do not exist until
        /// Initialize, so a click before that fails in UpdateView.
        /// </summary>
        public SwipeGrid(Game game, IDataViewBinding dataViewBinding, IGridControlsBehavior controlsBehavior, Size itemSize, Index maxPageIndex)
        {
            Game = game;
            DataViewBinding = dataViewBinding;
            _controlsBehavior = controlsBehavior;
            _itemSize = itemSize;
            _maxPageIndex = maxPageIndex;
            
            _controlsBehavior.UpClicked += OnClicked;
            _controlsBehavior.DownClicked += OnClicked;
            _controlsBehavior.LeftClicked += OnClicked;
            _controlsBehavior.RightClicked += OnClicked;
        }

        private void OnClicked(CellChangedDirection direction)
        {
            // At an edge the index stays and no PageChanged is raised, yet UpdateView below still
            // runs.
            switch (direction)
            {
                case CellChangedDirection.Up:
                    if (_currentIndex.Row != 0)
                    {
                        _currentIndex = new Index(_currentIndex.Model, _currentIndex.Row - 1, _currentIndex.Column);
                        PageChanged?.Invoke(direction);                        
                    }
                    break;
                case CellChangedDirection.Down:
                    // With 3 rows, Down moves only from rows 0 and 1.
                    if (_currentIndex.Row < _maxPageIndex.Row - 1)
                    {
                        _currentIndex = new Index(_currentIndex.Model, _currentIndex.Row + 1, _currentIndex.Column);
                        PageChanged?.Invoke(direction);
                    }
                    break;
                case CellChangedDirection.Left:
                    if (_currentIndex.Column != 0)
                    {
                        _currentIndex = new Index(_currentIndex.Model, _currentIndex.Row, _currentIndex.Column - 1);
                        PageChanged?.Invoke(direction);
                    }
                    break;
                case CellChangedDirection.Right:
                    if (_currentIndex.Column < _maxPageIndex.Column - 1)
                    {
                        _currentIndex = new Index(_currentIndex.Model, _currentIndex.Row, _currentIndex.Column + 1);
                        PageChanged?.Invoke(direction);
                    }
                    break;
            }
            UpdateView();
        }

        public void Initialize()
        {            
            _scrollTable = CreateTable();
            _scrollTable.DataModel = new WrappedLandscapeGridModel(_maxPageIndex.Row, _maxPageIndex.Column);
            _cellPositions = new Dictionary<Index, Vector2D>();
            Size itemSize = _itemSize;
            for (int rowScroll = 0; rowScroll < _maxPageIndex.Row; rowScroll++)
            {
                for (int columnScroll = 0; columnScroll < _maxPageIndex.Column; columnScroll++)
                {
                    // Offsets are item size times position: with 800×600 items, row 1 column 2
                    // sits at (1600, 600).
                    _cellPositions.Add(new Index(rowScroll, columnScroll), new Vector2D(itemSize.Width * columnScroll, itemSize.Height * rowScroll));
                }
            }
            // Pushes the starting index to the controls; a paused RewindOneCellNavigationBehavior
            // ignores it.
            _controlsBehavior.Update(CurrentIndex);
        }

        public void UpdateScrollControls()
        {
            _controlsBehavior.Update(_currentIndex);
        }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        private TableNode CreateTable()
        {
            TableNode swipeTableView = CreateSwipeTableView();
            BounceableScrollBehavior bounceableScrollBehavior = new BounceableScrollBehavior(swipeTableView.FramePulse);
            // The bounding rectangle is one item in size, so only a single cell shows at a time.
            swipeTableView.BoundingRect = new Rectangle(_itemSize);
            swipeTableView.ScrollBehaviour = bounceableScrollBehavior;
            swipeTableView.DefaultColumnWidth = _itemSize.Width;
            swipeTableView.DefaultRowHeight = _itemSize.Height;
            swipeTableView.DefaultColumnResizeMode = ResizeMode.Fixed;
            return swipeTableView;
        }
        
        /// <summary>
        /// Needs Initialize first; the stored value is what OnGoToScrollFinished restores after a
        /// jump.
        /// </summary>
        public void SetSwipeDuration(int durationInMilliseconds)
        {
            _scrollToDuration = durationInMilliseconds;
            InterpolateScrollToBehavior scrollToBehaviour = new InterpolateScrollToBehavior(_scrollTable.FramePulse);
            scrollToBehaviour.Action.DurationInMilliseconds = _scrollToDuration;
            _scrollTable.ScrollToBehaviour = scrollToBehaviour;
        }

        protected virtual TableNode CreateSwipeTableView()
        {
            SwipeGridNode swipeTableView = new SwipeGridNode(Game, DataViewBinding);
            // Swipe directions are inverted: swiping up requests Down and swiping left requests
            // Right.
            swipeTableView.SwipeUp += (() => OnClicked(CellChangedDirection.Down));
            swipeTableView.SwipeDown += (() => OnClicked(CellChangedDirection.Up));
            swipeTableView.SwipeLeft += (() => OnClicked(CellChangedDirection.Right));
            swipeTableView.SwipeRight += (() => OnClicked(CellChangedDirection.Left));
            return swipeTableView;
        }

        private void GoToIndex()
        {
            // Saves the current animation length before swapping in a zero-duration behavior, so
            // the jump is instant and OnGoToScrollFinished can restore the old timing.
            if (_scrollTable.ScrollToBehaviour is InterpolateScrollToBehavior interpolateScrollToBehavior)
            {
                _scrollToDuration = (int) interpolateScrollToBehavior.Action.DurationInMilliseconds;
            }
            
            var goToScrollBehavior = new InterpolateScrollToBehavior(_scrollTable.FramePulse);
            goToScrollBehavior.Action.DurationInMilliseconds = 0;         
            goToScrollBehavior.ScrollFinished += OnGoToScrollFinished;            
            _scrollTable.ScrollToBehaviour = goToScrollBehavior;
            
            UpdateView();            
        }

        private void OnGoToScrollFinished()
        {   
            var scrollToBehaviour = new InterpolateScrollToBehavior(_scrollTable.FramePulse);
            // A stored zero leaves the new behavior's default duration in place.
            if (_scrollToDuration != 0)
            {
                scrollToBehaviour.Action.DurationInMilliseconds = _scrollToDuration; 
            }
            _scrollTable.ScrollToBehaviour = scrollToBehaviour;
        }

        private void UpdateView()
        {
            UpdateScrollControls();
            // An index with no entry in the offset map, such as one set through CurrentIndex
            // outside the grid, throws KeyNotFoundException here.
            _scrollTable.ScrollTo(_cellPositions[CurrentIndex]);
        }
        /// <summary>
        /// Only detaches from the controls behavior; the table's swipe handlers stay attached.
        /// </summary>
        public void Dispose()
        {
            _controlsBehavior.UpClicked -= OnClicked;
            _controlsBehavior.DownClicked -= OnClicked;
            _controlsBehavior.LeftClicked -= OnClicked;
            _controlsBehavior.RightClicked -= OnClicked;
        }
    }
}
