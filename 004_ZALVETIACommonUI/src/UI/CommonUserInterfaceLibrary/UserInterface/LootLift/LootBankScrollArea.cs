/*
 * Scrolls a vertical item list: the constructor moves an existing linear layout into this scroll
 * area and sizes the scrollable range from the layout's minimum height. ScrollToTopAsync and
 * ScrollToIndexAsync start an animated scroll and await _scrollFinished, which the behaviour's
 * ScrollFinished event completes. Each new scroll cancels the previous call's token source, so an
 * older awaiting call ends as canceled instead of hanging. The caller's token is linked in as
 * well, and Dispose cancels any pending wait.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Utils;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    public class LootBankScrollArea : ScrollAreaNode
    {
        /// <summary>
        /// Fraction of one item's height kept visible beyond the target item, e.g. 0.25 of a
        /// 200-pixel item leaves 50 pixels.
        /// </summary>
        private const float ItemScrollMarginPercent = 0.25f;

        private readonly LinearLayoutGroupNode _skuPlaceholder;
        /// <summary>
        /// Completion source for the scroll in progress; OnAutoScrollFinished completes it.
        /// </summary>
        private TaskCompletionSource _scrollFinished;
        /// <summary>
        /// Replaced on every scroll so the previous scroll can be canceled.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public LootBankScrollArea(Game game, Size contentSize, LinearLayoutGroupNode skuPlaceholder)
            : base(game, contentSize, 0)
        {
            _skuPlaceholder = skuPlaceholder;
            // The behaviour is set and hooked first, so ScrollFinished is subscribed before any
            // scroll; the area is sized and the touch area set from the placeholder before it is
            // reparented.
            AddScrollToBehaviour();
            CalculateScrollArea();
            EnableManualScroll();
            SwipeItemsHolderParent();
        }

        public async Task ScrollToTopAsync(CancellationToken token)
        {
            // Cancelling the old source fires the previous call's registration, which cancels that
            // call's own completion source.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();
            // The local copy lets the cancel callback target this call's source even after a later
            // call replaces _scrollFinished.
            var scrollFinished = _scrollFinished = new TaskCompletionSource();

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationTokenSource.Token, token))
            using (linkedCts.Token.Register(() => scrollFinished.TrySetCanceled()))
            {
                // Saves the animation duration and sets it to zero so the jump to the top is
                // immediate; the finally block restores it even when the wait is canceled.
                float durationMs = ((AbstractIntervalAction)((LootLiftCustomSpeedScrollToBehavior)ScrollToBehaviour).Action).DurationInMilliseconds;
                ((AbstractIntervalAction)((LootLiftCustomSpeedScrollToBehavior)ScrollToBehaviour).Action).DurationInMilliseconds = 0f;
                ScrollTo(new Vector2D(0f, 0f));

                try
                {
                    await scrollFinished.Task;
                }
                finally
                {
                    ((AbstractIntervalAction)((LootLiftCustomSpeedScrollToBehavior)ScrollToBehaviour).Action).DurationInMilliseconds = durationMs;
                }
            }
        }

        public async Task ScrollToIndexAsync(int index, CancellationToken token)
        {
            // An empty list returns at once; this also prevents division by zero in the item
            // height below.
            if (_skuPlaceholder.Children.Count == 0)
                return;

            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();
            var scrollFinished = _scrollFinished = new TaskCompletionSource();

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationTokenSource.Token, token))
            using (linkedCts.Token.Register(() => scrollFinished.TrySetCanceled()))
            {
                _skuPlaceholder.AbstractLayoutGroup.GetElementInfo(out ElementInfo elementInfo);

                float currentOffset = ContentOffset.Y;
                // Assumes equal item heights: a minimum height of 1000 with 4 children gives 250,
                // so index 2 has its top at 500.
                float itemHeight = (float)elementInfo.Height.MinimumSize / _skuPlaceholder.Children.Count;
                float itemTop = itemHeight * index;
                int viewportHeight = _skuPlaceholder.BoundingRect.Height;
                bool isFirst = index == 0;
                bool isLast = index + 1 == _skuPlaceholder.Children.Count;

                // An item lying fully inside the viewport needs no scroll, e.g. offset 400 with
                // viewport 600 shows 400..1000, which contains the item at 500..750.
                if (currentOffset < itemTop && itemTop + itemHeight < currentOffset + viewportHeight)
                    return;

                // An item above the viewport is brought in so that a quarter of the previous item
                // shows above it, e.g. offset 600 and top 500 scroll to 437.5; the first item gets
                // no margin, and the result is clamped at 0.
                if (currentOffset > itemTop)
                {
                    float margin = isFirst ? 0f : -itemHeight * ItemScrollMarginPercent;
                    ScrollTo(new Vector2D(0f, Math.Max(itemTop + margin, 0f)));
                }
                else
                {
                    // An item below the viewport is aligned to the bottom plus margin, e.g. offset
                    // 0, top 500, height 250 and viewport 600 give 212.5; the last item gets no
                    // margin.
                    float margin = isLast ? 0f : itemHeight * ItemScrollMarginPercent;
                    ScrollTo(new Vector2D(0f, Math.Max(itemTop + itemHeight - _skuPlaceholder.BoundingRect.Height + margin, 0f)));
                }

                // Completes when the behaviour reports the scroll finished, or throws when either
                // token cancels.
                await scrollFinished.Task;
            }
        }

        private void AddScrollToBehaviour()
        {
            // The custom behaviour is driven by FramePulse, and its finish event resolves the
            // pending wait.
            ScrollToBehaviour = new LootLiftCustomSpeedScrollToBehavior(FramePulse);
            ScrollToBehaviour.ScrollFinished += OnAutoScrollFinished;
        }

        private void SwipeItemsHolderParent()
        {
            // The cast throws if the parent is not a ContainerNode; every child of the parent is
            // removed, not only the placeholder, before this area takes the placeholder's place.
            var parent = (ContainerNode)_skuPlaceholder.Parent;
            parent.RemoveAllChildren(default(ComponentRemoveMode));
            AddContent(_skuPlaceholder);
            parent.AddChild(this);
        }

        public void CalculateScrollArea()
        {
            _skuPlaceholder.AbstractLayoutGroup.GetElementInfo(out ElementInfo elementInfo);

            int visibleHeight = _skuPlaceholder.BoundingRect.Height;
            // The scroll range is the content overflow, e.g. a minimum height of 1000 in a
            // 600-pixel view gives 400; content that fits gives 0.
            int scrollableHeight = elementInfo.Height.MinimumSize > visibleHeight
                ? elementInfo.Height.MinimumSize - visibleHeight
                : 0;

            ContentSize = new Size(0, scrollableHeight);
        }

        public void EnableManualScroll()
        {
            // The touch area matches the placeholder's size at the origin.
            TouchableArea = new Rectangle(_skuPlaceholder.BoundingRect.Size());
        }

        public void DisableManualScroll()
        {
            // A zero-size touch area stops manual drags while scripted scrolls keep working.
            TouchableArea = new Rectangle(0, 0, 0, 0);
        }

        private void OnAutoScrollFinished()
        {
            // TrySetResult ignores a source that is already canceled or completed; before the
            // first scroll the field is null.
            _scrollFinished?.TrySetResult();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancels any awaiting scroll before the token source is disposed, so no caller
                // waits forever.
                _scrollFinished?.TrySetCanceled();
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
