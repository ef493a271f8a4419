/*
 * Turns a drag into a fixed-length snap scroll: a Move past the threshold animates the content by
 * the sticky length in the drag's direction. Each step is reported through OnChangePosition with
 * negated coordinates. SetParams picks the axis, the With methods set step lengths and horizontal
 * bounds, and Down records the position that the steps write back into. Each Move first waits on a
 * LockWithCancellation, which may be shared with other behaviors. It then builds a one-step
 * ActionActivator whose Ended event reports the finish and completes the awaited task.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Helpers;
using System;
using System.Threading.Tasks;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Behaviors
{
    public class StickyScrollBehavior : ScrollBehavior
    {
        private readonly IFramePulse _framePulse;
        private readonly bool _cancelable;
        private readonly LockWithCancellation _stickyScrollLock;
        private Vector2D _currentPosition;
        private bool _hScrolled;
        private bool _vScrolled;
        private int _horizontalOffset;
        private int _verticalOffset;
        private int _horizontalMinBounds = int.MinValue;
        private int _horizontalMaxBounds = int.MaxValue;
        private ActionActivator _actionActivator;

        private double SpeedMsPerPixel { get; set; }

        /// <summary>
        /// Defaults to GetValue, which keeps the target unchanged; GetValueForFilledLastPage can be
        /// assigned instead to cap the last step.
        /// </summary>
        public Func<float, float> ScrollStrategy { get; set; }

        public float MinScrollTriggerThreshold { get; set; }

        public StickyScrollBehavior(IFramePulse pulse, double speedMsPerPixel, bool cancelable, LockWithCancellation stickyScrollLock)
        {
            _framePulse = pulse;
            SpeedMsPerPixel = speedMsPerPixel;
            _cancelable = cancelable;
            _stickyScrollLock = stickyScrollLock ?? new LockWithCancellation();
            ScrollStrategy = GetValue;
        }

        public StickyScrollBehavior WithStickyHorizontalLength(int horizontalOffset)
        {
            _horizontalOffset = horizontalOffset;
            return this;
        }

        public StickyScrollBehavior WithStickyVerticalLength(int verticalOffset)
        {
            _verticalOffset = verticalOffset;
            return this;
        }

        public StickyScrollBehavior WithHorizontalBounds(int min, int max)
        {
            _horizontalMinBounds = min;
            _horizontalMaxBounds = max;
            return this;
        }

        public override void Cancel()
        {
            if (!_cancelable)
                return;

            _actionActivator?.End();
        }

        public override void Down(Vector2D position)
        {
            _currentPosition = position;
        }

        /// <summary>
        /// Only dx is checked against the threshold. Because this is async void, an
        /// OperationCanceledException from the lock or the wait is swallowed here so it cannot
        /// escape.
        /// </summary>
        public override async void Move(Vector2D position, float dx, float dy, float dt)
        {
            try
            {
                if (Math.Abs(dx) < MinScrollTriggerThreshold)
                    return;

                using (var unlocker = await _stickyScrollLock.ExecuteWithCancellationAsync(ExecuteLockType.Replace))
                {
                    await StartAsync(position, dx, dy);
                }
            }
            catch (OperationCanceledException) { }
        }

        private Task StartAsync(Vector2D position, float dx, float dy)
        {
            var tcs = new TaskCompletionSource();

            // Stored so Cancel can end the running animation; each Move replaces it with a new
            // activator.
            _actionActivator = new ActionActivator(_framePulse, null)
            {
                Action = new SequenceInterval(new AbstractIntervalAction[]
                {
                    new IntervalAction(ScrollingAnimationAction(position, dx, dy))
                })
            };

            _actionActivator.Start();
            _actionActivator.Ended += ScrollFinishAction;
            // Completing this task lets Move leave its using block and dispose the unlocker, which
            // releases the lock.
            _actionActivator.Ended += () => tcs.TrySetResult();

            return tcs.Task;
        }

        private void ScrollFinishAction()
        {
            _actionActivator.Ended -= ScrollFinishAction;

            base.OnScrollFinished();
        }

        private AbstractIntervalAction ScrollingAnimationAction(Vector2D position, float dx, float dy)
        {
            // Horizontal wins when both axes overflow. Example: position.X -300, negative dx,
            // sticky length 200 and bounds 0..1000 give a target of -500. With SpeedMsPerPixel 2
            // the duration is |2 * (-500 + 300)| = 400 ms.
            if (_hScrolled)
            {
                var x = GetHorizontalValueFromRange(position.X + Math.Sign(dx) * _horizontalOffset);
                var duration = (int) Math.Abs(SpeedMsPerPixel * (x - position.X));
                var action = new InterpolateIntervalAction<float>()
                                .WithParameters(duration, position.X, x, MathHelper.LinearInterpolation);
                action.ValueChange += v =>
                {
                    // X is truncated to an int, while Y below keeps its fraction.
                    _currentPosition.X = (int) v;
                    OnChangePosition(new Vector2D(-_currentPosition.X,-_currentPosition.Y));
                };
                return action;
            }


            if (_vScrolled)
            {
                var y = position.Y + Math.Sign(dy) * _verticalOffset;
                var duration = (int) Math.Abs(SpeedMsPerPixel * (y - position.Y));
                var action = new InterpolateIntervalAction<float>()
                                .WithParameters(duration, position.Y, y, MathHelper.LinearInterpolation);
                action.ValueChange += v =>
                {
                    _currentPosition.Y = v;
                    OnChangePosition(new Vector2D(-_currentPosition.X, -_currentPosition.Y));
                };
                return action;
            }

            // With no overflowing axis, a zero-duration empty action stands in for the animation.
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Bounds are compared with -x. Below the minimum the target clamps to -min; above the
        /// maximum it stays at _currentPosition.X.
        /// </summary>
        private float GetHorizontalValueFromRange(float x)
        {
            if (IsOutOfBottomBound(x))
                return -_horizontalMinBounds;

            if (IsOutOfTopBound(x))
                return _currentPosition.X;

            return ScrollStrategy(x);
        }

        /// <summary>
        /// Example with max 1000 and sticky length 200: x -900 gives 900 + 200 = 1100 &gt; 1000, so
        /// it returns -800 and the last step ends with a full 200-pixel length inside the bound. x
        /// -600 is returned unchanged.
        /// </summary>
        public float GetValueForFilledLastPage(float x)
        {
            return -x + _horizontalOffset > _horizontalMaxBounds
                ? -_horizontalMaxBounds + _horizontalOffset
                : x;
        }

        public float GetValue(float x)
        {
            return x;
        }

        private bool IsOutOfBottomBound(float x)
        {
            return -x < _horizontalMinBounds;
        }

        private bool IsOutOfTopBound(float x)
        {
            return -x > _horizontalMaxBounds;
        }

        public override void Up(Vector2D position, float dx, float dy, float dt)
        {
        }

        public override void SetParams(in Size scrollSize, in Size contentSize)
        {
            // An axis scrolls only when the content is strictly larger than the view on that axis.
            _hScrolled = contentSize.Width > scrollSize.Width;
            _vScrolled = contentSize.Height > scrollSize.Height;
        }
    }
}
