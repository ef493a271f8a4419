/*
 * Shows a list of slider elements one page at a time and slides between neighbours. Two page
 * containers live inside the placeholder: the current page holds the visible element, and the next
 * page receives the incoming one off to one side. The placeholder is then tweened by one
 * placeholder width and snapped back while the pages swap roles and positions. MoveNextAsync and
 * MovePreviousAsync share LockSliding so only one move runs at a time, and elements still loading
 * are re-fitted when OnInitializationComplete fires.
 */
using System.Threading.Tasks;

namespace Slots.Common.UI.Slider
{
    using System;
    using System.Collections.Generic;
    using Slots.Common.Utils;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Ext.Actions.Move;
    using Monosyne.Scene.V3;
    using Monosyne.Utils.Tweeners;


    public class SliderComponent : IDisposable
    {
        private const int GroupAnimationDuration = 500;
        private readonly ContainerNode _pagesPlaceholder;
        private readonly Size _pageSize;
        private readonly IList<ISliderElement> _contentList;
        /// <summary>
        /// When true, Dispose also disposes every element in the list.
        /// </summary>
        private readonly bool _disposeContentList;
        private readonly Size _placeHolderSize;

        private ContainerNode _currentPage;
        private ContainerNode _nextPage;

        /// <summary>
        /// Index of the shown element; the bounds checks in the move methods keep it inside the
        /// list.
        /// </summary>
        private int _currentPosition;

        public bool LockSliding { get; private set; }

        public SliderComponent(ContainerNode pagesPlaceholder, Size pageSize, IList<ISliderElement> contentList, bool disposeContentList = true)
        {
            _pagesPlaceholder = pagesPlaceholder;
            _placeHolderSize.Width = _pagesPlaceholder.BoundingRect.Width;
            _placeHolderSize.Height = _pagesPlaceholder.BoundingRect.Height;
            _pageSize = pageSize;
            _contentList = contentList;
            _disposeContentList = disposeContentList;

            _currentPage = new ContainerNode(_pagesPlaceholder.Game);
            _nextPage = new ContainerNode(_pagesPlaceholder.Game);

            _currentPage.BoundingRect.Width = _pageSize.Width;
            _currentPage.BoundingRect.Height = _pageSize.Height;

            _nextPage.BoundingRect.Width = _pageSize.Width;
            _nextPage.BoundingRect.Height = _pageSize.Height;


            // Centers the current page: an 800x600 placeholder with a 600x400 page puts it at
            // (100,100). The next page is placed only when an animation starts.
            _currentPage.TransformModel.Position = new Vector2D((_placeHolderSize.Width - _pageSize.Width) / 2, (_placeHolderSize.Height - _pageSize.Height) / 2);

            _pagesPlaceholder.AddChild(_currentPage);
            _pagesPlaceholder.AddChild(_nextPage);
        }

        public async Task ShowAsync()
        {
            if (_contentList.Count == 0)
            {
                return;
            }

            var item = _contentList[_currentPosition];
            // Shows the element at the current index, which starts at 0.
            await _contentList[_currentPosition].InitializeAsync();
            FitAndPlaceToCenter(item, _currentPage);
            ShowAfterInitializedIfNeeded();
        }


        public async Task<int> MoveNextAsync()
        {
            // A move in progress, or a list of zero or one element, returns the current index
            // without animating.
            if (LockSliding || _contentList.Count <= 1)
                return _currentPosition;

            LockSliding = true;

            // The leaving element no longer needs re-fitting into the current page once it loads.
            _contentList[_currentPosition].OnInitializationComplete -= ElementOnInitializationComplete;

            // At the last element nothing moves, and the unchanged index is returned.
            if (_contentList.Count > _currentPosition + 1)
            {
                _currentPosition++;
                await _contentList[_currentPosition].InitializeAsync();
                FitAndPlaceToCenter(_contentList[_currentPosition], _nextPage);
                await AnimateGroupChangeAsync(AnimationDirection.Left);
                // Hidden only after the slide, so the old element stays visible while it moves
                // out.
                _contentList[_currentPosition - 1].Hide();
                ShowAfterInitializedIfNeeded();
            }

            LockSliding = false;
            return _currentPosition;
        }

        public async Task<int> MovePreviousAsync()
        {
            if (LockSliding || _contentList.Count <= 1)
                return _currentPosition;

            LockSliding = true;

            _contentList[_currentPosition].OnInitializationComplete -= ElementOnInitializationComplete;

            if (_currentPosition > 0)
            {
                _currentPosition--;

                await _contentList[_currentPosition].InitializeAsync();
                // The incoming element is fitted into the next page, which the Right branch of the
                // animation places one width to the left.
                FitAndPlaceToCenter(_contentList[_currentPosition], _nextPage);
                await AnimateGroupChangeAsync(AnimationDirection.Right);

                _contentList[_currentPosition + 1].Hide();
                ShowAfterInitializedIfNeeded();
            }

            LockSliding = false;
            return _currentPosition;
        }

        private void ShowAfterInitializedIfNeeded()
        {
            var item = _contentList[_currentPosition];

            // An element that has finished loading needs no re-fit; otherwise the handler waits
            // for completion.
            if (item.IsInitialized() == false)
            {
                item.OnInitializationComplete += ElementOnInitializationComplete;
            }
        }

        private void ElementOnInitializationComplete(ISliderElement item, bool success)
        {
            // The handler removes itself, so it runs once, then re-fits the loaded element into
            // the current page.
            item.OnInitializationComplete -= ElementOnInitializationComplete;
            FitAndPlaceToCenter(item, _currentPage);
        }

        private async Task AnimateGroupChangeAsync(AnimationDirection direction)
        {
            var oldPosition = _pagesPlaceholder.TransformModel.Position;
            var targetX = oldPosition.X;
            var targetY = oldPosition.Y;

            if (direction == AnimationDirection.Left)
            {
                // The placeholder's position is in its parent's space, so the shift is scaled by
                // ScaleX, while the next page offset is local and unscaled. With an 800-wide
                // placeholder and a page offset of 100, the next page sits at x 900 and the
                // placeholder moves left by 800.
                targetX = _pagesPlaceholder.TransformModel.PositionX - _placeHolderSize.Width * _pagesPlaceholder.TransformModel.ScaleX;
                _nextPage.TransformModel.Position = new Vector2D((_placeHolderSize.Width - _pageSize.Width) / 2 + _placeHolderSize.Width, (_placeHolderSize.Height - _pageSize.Height) / 2);
            }
            else if (direction == AnimationDirection.Right)
            {
                targetX = _pagesPlaceholder.TransformModel.PositionX + _placeHolderSize.Width * _pagesPlaceholder.TransformModel.ScaleX;
                _nextPage.TransformModel.Position = new Vector2D((_placeHolderSize.Width - _pageSize.Width) / 2 - _placeHolderSize.Width, (_placeHolderSize.Height - _pageSize.Height) / 2);
            }
            else if (direction == AnimationDirection.Up)
            {
                targetY = _pagesPlaceholder.TransformModel.PositionY - _placeHolderSize.Height * _pagesPlaceholder.TransformModel.ScaleY;
                _nextPage.TransformModel.Position = new Vector2D((_placeHolderSize.Width - _pageSize.Width) / 2, (_placeHolderSize.Height - _pageSize.Height) / 2 + _placeHolderSize.Height);
            }
            else if (direction == AnimationDirection.Down)
            {
                targetY = _pagesPlaceholder.TransformModel.PositionY + _placeHolderSize.Height * _pagesPlaceholder.TransformModel.ScaleY;
                _nextPage.TransformModel.Position = new Vector2D((_placeHolderSize.Width - _pageSize.Width) / 2, (_placeHolderSize.Height - _pageSize.Height) / 2 - _placeHolderSize.Height);
            }

            // A 500 ms straight-line move with quadratic ease-out timing.
            var slide = new MoveToPosition(_pagesPlaceholder, new Vector2D(targetX, targetY), GroupAnimationDuration).WithInterpolateFunction(Vector2D.LinearInterpolationDelegate).WithTimeFunction(Quad.EaseOutOnUnitIntervalDelegate);
            await _pagesPlaceholder.StartActionAsync(slide);
            // Restoring the placeholder and swapping the pages keeps the picture still: the
            // incoming page takes the centered position the outgoing one had.
            _pagesPlaceholder.TransformModel.Position = oldPosition;
            SwapPages();
        }


        private void SwapPages()
        {
            // Positions are swapped along with the references, so the new current page sits at the
            // centre, and the old one moves to where the next page was and is emptied.
            var bufferPosition = _currentPage.TransformModel.Position;
            _currentPage.TransformModel.Position = _nextPage.TransformModel.Position;
            _nextPage.TransformModel.Position = bufferPosition;
            var buffer = _currentPage;
            _currentPage = _nextPage;
            _nextPage = buffer;
            _nextPage.RemoveAllChildren();
        }

        private void FitAndPlaceToCenter(ISliderElement content, ContainerNode container)
        {
            // A container holds only one element at a time.
            container.RemoveAllChildren();
            var optimalSize = CalculateOptimalSpriteSize(content.GetSize(), _pageSize);
            content.FitToSize(optimalSize, _pageSize);
            // Centering uses the size the element reports after fitting; for example, 600x200 in a
            // 600x400 page is placed at (0,100).
            var normalizationSize = content.GetSize();
            content.SetPosition(new Vector2D((_pageSize.Width - normalizationSize.Width) / 2, (_pageSize.Height - normalizationSize.Height) / 2));
            container.AddChild(content.GetUiContent());
        }

        private Size CalculateOptimalSpriteSize(Size contentSize, Size containerSize)
        {
            float paddingOffset = 1.0f;
            float paddedContainerWidth = containerSize.Width * paddingOffset;
            float paddedContainerHeight = containerSize.Height * paddingOffset;
            float xScale = contentSize.Width / paddedContainerWidth;
            float yScale = contentSize.Height / paddedContainerHeight;
            // Dividing both sides by the larger ratio keeps the aspect ratio and fits the content
            // inside the page, scaling up as well as down. Content 1200x400 in 600x400 gives
            // ratios 2 and 1, so 600x200; content 300x100 gives 0.5 and 0.25, so also 600x200.
            if (xScale > yScale)
            {
                return new Size((int) (contentSize.Width / xScale), (int) (contentSize.Height / xScale));
            }

            return new Size((int) (contentSize.Width / yScale), (int) (contentSize.Height / yScale));
        }

        public void Dispose()
        {
            _currentPage?.RemoveAllChildren();
            _nextPage?.RemoveAllChildren();
            _pagesPlaceholder?.RemoveChild(_currentPage, ComponentRemoveMode.NodeWithChildren);
            _pagesPlaceholder?.RemoveChild(_nextPage, ComponentRemoveMode.NodeWithChildren);

            // Every element is hidden and unhooked, including ones never shown.
            _contentList?.ForEach(item =>
            {
                item.Hide();

                item.OnInitializationComplete -= ElementOnInitializationComplete;
            });

            if (_disposeContentList) _contentList?.ForEach(item => item.Dispose());
        }
    }
}
