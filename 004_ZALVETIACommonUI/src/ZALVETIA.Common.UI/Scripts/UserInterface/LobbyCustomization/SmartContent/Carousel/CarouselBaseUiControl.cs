/*
 * Base for a looping carousel that shows one item at a time in the middle of three page
 * containers. Subclasses supply Pages (previous neighbour, current, next neighbour), the dots
 * holder, and the swipe, reset and show/hide behaviour. OnTransitionAsync places the next item in
 * a neighbour page and runs the swipe and dot animations together. It then resets and moves the
 * item into the centre page. InsertElement and RemoveElementAsync keep _itemList, the dots and
 * _currentIndex aligned by index, and all async work shares one token source that Dispose tears
 * down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent.Carousel
{
    public abstract class CarouselBaseUiControl : LayoutElementUiControl
    {
        protected abstract void CarouselReset();

        protected abstract System.Threading.Tasks.Task SwipeLeftAsync(System.Threading.CancellationToken token);

        protected abstract System.Threading.Tasks.Task SwipeRightAsync(System.Threading.CancellationToken token);

        protected abstract void ShowCarouselElements();

        protected abstract void HideCarouselElements();

        public event Action<AbstractNode> OnShowPage;

        public event Action<AbstractNode> OnHidePage;

        /// <summary>
        /// The values double as steps: added to the current index they pick the next item, and
        /// added to 1 they pick Pages[0] or Pages[2].
        /// </summary>
        protected enum Direction
        {
            Left = -1,
            Right = 1
        }

        /// <summary>
        /// Pages[1] is the visible page; the subclass must set Pages before any transition or any
        /// insert at index 0.
        /// </summary>
        private ContainerNode CurrentPage => Pages[1];

        protected System.Threading.CancellationToken CancellationToken => _cancellationTokenSource.Token;

        protected List<ContainerNode> Pages { get; set; }

        protected LinearLayoutGroupNode DotsHolder { get; set; }

        public bool IsEmpty => _itemList.IsNullOrEmpty();

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(CarouselBaseUiControl));

        private int _currentIndex;

        private readonly List<AbstractNode> _itemList = new List<AbstractNode>();

        private readonly LockWithCancellation _lock = new LockWithCancellation();

        private readonly System.Threading.CancellationTokenSource _cancellationTokenSource = new System.Threading.CancellationTokenSource();

        protected CarouselBaseUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected async System.Threading.Tasks.Task OnTransitionAsync(Direction direction)
        {
            try
            {
                // Cancellation, here or in any await below, falls into the first catch and is
                // swallowed; any other exception is logged, so awaiting this method never throws.
                CancellationToken.ThrowIfCancellationRequested();

                if (_itemList.Count <= 1)
                {
                    return;
                }

                using (await _lock.ExecuteWithCancellationAsync())
                {
                    OnHidePage?.Invoke(_itemList[_currentIndex]);

                    // Wraps around: with 3 items, Right from index 2 gives 3, which becomes 0, and
                    // Left from 0 gives -1, which becomes 2.
                    var nextIndex = _currentIndex + (int)direction;
                    if (nextIndex < 0)
                    {
                        nextIndex = _itemList.Count - 1;
                    }
                    else if (nextIndex >= _itemList.Count)
                    {
                        nextIndex = 0;
                    }

                    var nextPage = Pages[1 + (int)direction];

                    nextPage.SetSingleChild(_itemList[nextIndex]);

                    var dotsTransition = DotsTransitionAnimationAsync(nextIndex).WithFastCancellation(CancellationToken);
                    var carouselTranslation = direction == Direction.Left ? SwipeLeftAsync(CancellationToken) : SwipeRightAsync(CancellationToken);

                    await System.Threading.Tasks.Task.WhenAll(dotsTransition, carouselTranslation);

                    CarouselReset();

                    // The item moves from the neighbour page into Pages[1], leaving that neighbour
                    // empty for the next swap.
                    nextPage.RemoveAllChildren();
                    CurrentPage.SetSingleChild(_itemList[nextIndex]);

                    _currentIndex = nextIndex;

                    OnShowPage?.Invoke(_itemList[_currentIndex]);
                }
            }
            catch (System.OperationCanceledException)
            {
            }
            catch (System.Exception e)
            {
                Log.Error("An error occured in transition of carousel", e);
            }
        }

        /// <summary>
        /// The outgoing dot goes to empty and the incoming dot to checked at the same time.
        /// </summary>
        private System.Threading.Tasks.Task DotsTransitionAnimationAsync(int nextIndex)
        {
            return System.Threading.Tasks.Task.WhenAll(
                GetDotUiControl(_currentIndex).DotStateEmptyAsync(CancellationToken),
                GetDotUiControl(nextIndex).DotStateCheckedAsync(CancellationToken)
            );
        }

        // Slow insert, no reordering
        public void InsertElement(int index, AbstractNode node, DotCarouselUiControl dotUiControl)
        {
            // Index 0 makes the new item current: it is shown, its dot alone is checked and
            // _currentIndex becomes 0. Any other index at or before the current item shifts it
            // right, so with current 2, inserting at 1 makes it 3.
            if (index == 0)
            {
                CurrentPage.SetSingleChild(node);
            }

            InsertDot(index, dotUiControl);

            _itemList.Insert(index, node);

            if (index == 0)
            {
                _currentIndex = 0;
            }
            else if (index <= _currentIndex)
            {
                _currentIndex++;
            }

            if (index == 0)
            {
                OnShowPage?.Invoke(_itemList[_currentIndex]);
            }

            // The subclass's extra elements appear only once two or more items exist.
            if (_itemList.Count > 1)
            {
                ShowCarouselElements();
            }
        }

        public async System.Threading.Tasks.Task RemoveElementAsync(AbstractNode node)
        {
            var index = _itemList.FindIndex(n => n == node);
            if (index == -1)
            {
                return;
            }

            // Removing the visible item first rotates right, so _currentIndex then points just
            // past the removed item or wraps to 0.
            if (index == _currentIndex)
            {
                await OnTransitionAsync(Direction.Right);
            }

            _itemList.RemoveAt(index);
            DotsHolder.RemoveChild(GetDotUiControl(index), ComponentRemoveMode.Dispose);
            if (_itemList.Count == 1)
            {
                HideCarouselElements();
            }

            // Keeps _currentIndex on the same item after the list shifts down: with current 3,
            // removing index 1 makes it 2.
            if (index < _currentIndex) _currentIndex--;
        }

        private void InsertDot(int index, DotCarouselUiControl dotUiControl)
        {
            if (index == 0)
            {
                foreach (var child in DotsHolder.Children.OfType<DotCarouselUiControl>())
                {
                    child.DotStates_Empty();
                }

                dotUiControl.DotStates_Checked();
            }

            DotsHolder.InsertLayoutElementAsChild(index, dotUiControl);
        }

        /// <summary>
        /// The dot is the grandparent of the node of the layout element at that index; the result
        /// is null when the holder has no elements.
        /// </summary>
        private DotCarouselUiControl GetDotUiControl(int index) =>
            DotsHolder.AbstractLayoutGroup.LayoutElements.IsNullOrEmpty()
                ? null
                : ((DotsHolder.AbstractLayoutGroup.LayoutElements[index] as BoundsLayoutElement).Node.Parent.Parent as DotCarouselUiControl);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handled first, ahead of the lock and the items that transitions use.
                _cancellationTokenSource.CancelAndDisposeSafe();

                _lock.Dispose();

                _itemList.ForEach(item => item.Dispose());

                _itemList.Clear();
                Pages.Clear();
            }

            base.Dispose(disposing);
        }
    }
}
