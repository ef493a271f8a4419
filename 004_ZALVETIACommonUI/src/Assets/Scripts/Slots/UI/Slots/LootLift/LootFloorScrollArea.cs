using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    public class LootFloorScrollArea : Monosyne.Scene.V3.Widgets.ScrollAreaNode
    {
        #region Fields

        private TaskCompletionSource _scrollFinished;
        private CancellationTokenSource _cancellationTokenSource;

        // The holder container for the individual floors. This will be
        // assigned as the content of the scroll area.
        private readonly LinearLayoutGroupNode _floorsPlaceholder;

        // The amount of floors that can fin into the scroll area viewport.
        private const int FloorsInViewport = 6;

        private const int ScrollDuration = 1200;

        #endregion Fields

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="LootFloorScrollArea"/> class.
        /// </summary>
        /// <param name="game">The current game instance.</param>
        /// <param name="contentSize">The size of the scroll area or viewport.</param>
        /// <param name="floorsPlaceholder">The placeholder to hold all the floors.</param>
        public LootFloorScrollArea(Game game,
            Size contentSize,
            LinearLayoutGroupNode floorsPlaceholder)
            : base(game, contentSize)
        {
            _floorsPlaceholder = floorsPlaceholder;
            CalculateScrollArea();
            SwipeItemsHolderParent();
            AddScrollToBehaviour();
        }

        /// <summary>
        /// Asynchronously scrolls the linear scroll area to specified floor element index..
        /// </summary>
        ///
        /// <param name="index">The floor index.</param>
        /// <param name="token">The cancel token.</param>
        ///
        /// <returns>(It is expected that clients await) return task after scroll is complete.</returns>
        public async Task ScrollToElementIndexAsync(int index, CancellationToken token)
        {
            // First of all check so that the floors exists
            if (!_floorsPlaceholder.Children.Any())
            {
                return;
            }

            var scrollFinished = _scrollFinished = new TaskCompletionSource();

            // Cancel the ongoing task if there is any on the floor.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(
                _cancellationTokenSource.Token,
                token))
            {
                using (linkedCts.Token.Register(() => scrollFinished.TrySetCanceled()))
                {
                    // Scroll to to current floor which is placed at the top of the viewport.
                    AbstractNode firstFloor = _floorsPlaceholder.Children.ElementAt(0);

                    firstFloor.CalculateBounds();

                    var floorHeight = firstFloor.BoundingRect.Height;

                    // exact y offset to have the current floor at the top.
                    int targetY = (_floorsPlaceholder.Children.Count - FloorsInViewport - index) * floorHeight;
                    ScrollTo(new Vector2D(0, Math.Max(targetY, 0)));

                    // wait until scrolling is finished.
                    await scrollFinished.Task;
                }
            }
        }

        /// <summary>Scroll to top of the scroll view.</summary>
        ///
        /// <param name="token">The cancel token.</param>
        ///
        /// <returns>A <see cref="Task"/>. After completing, all the task on floor scrolling complete.</returns>
        public async Task ScrollToTopAsync(CancellationToken token)
        {
            if (_floorsPlaceholder.Children.Count == 0)
            {
                return;
            }

            var scrollFinished = _scrollFinished = new TaskCompletionSource();

            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationTokenSource.Token, token))
            {
                using (linkedCts.Token.Register(() => scrollFinished.TrySetCanceled()))
                {
                    ScrollTo(new Vector2D(0, 0));
                    await scrollFinished.Task;
                }
            }
        }

        /// <summary>
        /// Initializes scroll to bottom.
        /// </summary>
        /// <param name="token">The cancellation token to stop coroutine execution from ongoing.</param>
        /// <returns>A task to execute which will finish after move animation complete.</returns>
        public async Task ScrollToBottomAsync(CancellationToken token)
        {
            // check when there are no floors.
            if (!_floorsPlaceholder.Children.Any())
            {
                return;
            }

            var scrollFinished = _scrollFinished = new TaskCompletionSource();

            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationTokenSource.Token, token))
            {
                using (linkedCts.Token.Register(() => scrollFinished.TrySetCanceled()))
                {
                    // Temporarily set scroll duration to zero to avoid delay in case of state of other floor.
                    var originalDuration = ((LootLiftCustomSpeedScrollToBehavior) ScrollToBehaviour).Action
                        .DurationInMilliseconds;
                    ((LootLiftCustomSpeedScrollToBehavior) ScrollToBehaviour).Action.DurationInMilliseconds = 0;

                    AbstractNode firstFloor = _floorsPlaceholder.Children.ElementAt(0);

                    firstFloor.CalculateBounds();

                    var floorHeight = firstFloor.BoundingRect.Height;
                    int targetY = (_floorsPlaceholder.Children.Count - FloorsInViewport) * floorHeight;
                    ScrollTo(new Vector2D(0, Math.Max(targetY, 0)));

                    try
                    {
                        await scrollFinished.Task;
                    }
                    finally
                    {
                        // reset duration to given value.
                        ((LootLiftCustomSpeedScrollToBehavior) ScrollToBehaviour).Action.DurationInMilliseconds = originalDuration;
                    }
                }
            }
        }

        #endregion Public methods

        #region Private Methods

        /// <summary>Add scroll to behavior.</summary>
        private void AddScrollToBehaviour()
        {
            ScrollToBehaviour = new LootLiftCustomSpeedScrollToBehavior(FramePulse,
                scrollDuration: ScrollDuration);

            ScrollToBehaviour.ScrollFinished += OnAutoScrollFinished;
        }

        /// <summary>
        /// Calculates the scroll area to allow partial display down below visible viewport region.
        /// </summary>
        public void CalculateScrollArea()
        {
            _floorsPlaceholder.AbstractLayoutGroup.GetElementInfo(out ElementInfo elementInfo);

            int contentHeight = elementInfo.Height.MinimumSize > _floorsPlaceholder.BoundingRect.Height
                ? elementInfo.Height.MinimumSize - _floorsPlaceholder.BoundingRect.Height
                : 0;

            ContentSize = new Size(0, contentHeight);
        }

        /// <summary>Allocate the floorsPlaceholder to scroll area/ content, removing from its parent.
        /// </summary>
        private void SwipeItemsHolderParent()
        {
            var floorsHolderParent = (ContainerNode)_floorsPlaceholder.Parent;
            floorsHolderParent.RemoveAllChildren();
            AddContent(_floorsPlaceholder);
            floorsHolderParent.AddChild(this);
        }

        /// <summary>
        /// Completes the pending scroll task when the automatic scroll finishes.
        /// </summary>
        private void OnAutoScrollFinished()
        {
            _scrollFinished?.TrySetResult();
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">The flag to indicate if managed resources to be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _floorsPlaceholder.RemoveAllChildren(ComponentRemoveMode.DestroyComponents);
                _scrollFinished?.TrySetCanceled();
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
