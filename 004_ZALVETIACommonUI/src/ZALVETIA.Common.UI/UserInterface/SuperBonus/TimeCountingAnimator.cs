/*
 * Animates a time span from a start value to an end value on frame pulses, reporting each
 * interpolated value through a caller-supplied callback. Start reports the start value, waits
 * EmptyDuration, then interpolates linearly over CountingDuration; StartAsync skips the pause and
 * returns a task that yields true when the animation ends uncancelled and false on cancellation.
 * CountingDuration has to be set before starting, since it is read when the interpolation is
 * built.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    public class TimeCountingAnimator
    {
        /// <summary>
        /// Pause used only by Start before counting begins; StartAsync does not use it.
        /// </summary>
        private const int EmptyDuration = 1500;
        private readonly IFramePulse _framePulse;
        private readonly TimeSpan _startValue;
        private readonly TimeSpan _endValue;
        private Action<TimeSpan> _updateAction;
        /// <summary>
        /// Holds the token from the last StartAsync call; it stays default until then, and a
        /// default token is never cancelled.
        /// </summary>
        private CancellationToken _cancelationToken;
        private ActionActivator _actionActivator;
        private int _countingDuration = 2000;
        
        public TimeCountingAnimator(TimeSpan startValue, TimeSpan endValue, IFramePulse framePulse, Action<TimeSpan> updateAction)
        {
            _framePulse = framePulse;
            _startValue = startValue;
            _endValue = endValue;
            _updateAction = updateAction;
        }

        public int CountingDuration
        {
            get => _countingDuration;
            set => _countingDuration = value;
        }

        public void Start()
        {
            _actionActivator = new ActionActivator(_framePulse, null);
            // Start reports the start value directly, bypassing the cancellation check in
            // UpdateTime.
            _updateAction?.Invoke(_startValue);
            _actionActivator.Action = new SequenceInterval(new AbstractIntervalAction[]
            {
                new EmptyIntervalAction(EmptyDuration),
                CountingAnimation(),
            });
            _actionActivator.Start();
        }

        public async Task<bool> StartAsync(CancellationToken token)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            _cancelationToken = token;
            _actionActivator = new ActionActivator(_framePulse, null);
            UpdateTime(_startValue);
            _actionActivator.Action = new SequenceInterval(new AbstractIntervalAction[]
            {
                new IntervalAction(CountingAnimation()),
            });
            _actionActivator.Start();
            // Ending yields true unless the token was cancelled by then; TrySetResult keeps
            // whichever of this and the cancellation callback fires first.
            _actionActivator.Ended += () => tcs.TrySetResult(!token.IsCancellationRequested);
            // Cancellation completes the task with false at once, without waiting for the
            // animation; disposing the registration on exit detaches the callback once the call is
            // done.
            using (token.Register(() => tcs.TrySetResult(false)))
            {
                return await tcs.Task;
            }
        }

        void UpdateTime(TimeSpan time)
        {
            // Cancellation is checked on every interpolated value, so a cancelled StartAsync stops
            // the activator at the next value change rather than at once.
            if (_cancelationToken.IsCancellationRequested)
            {
                Stop();
                return;
            }

            _updateAction?.Invoke(time);
        }

        public void Stop()
        {
            // Stop needs Start or StartAsync to have run first, since _actionActivator is only
            // created there.
            if (_actionActivator.Started)
            {
                _actionActivator.Stop();
            }
        }

        private AbstractIntervalAction CountingAnimation()
        {
            // Interpolates milliseconds as doubles: with start 10 s, end 0 s and duration 2000,
            // values run from 10000 down to 0, halfway giving 5000, and each is turned back into a
            // TimeSpan (5 s) before UpdateTime.
            var anim = new InterpolateIntervalAction<double>().WithParameters(
                _countingDuration,
                _startValue.TotalMilliseconds,
                _endValue.TotalMilliseconds,
                MathHelper.LinearInterpolation);
            anim.ValueChange += v => UpdateTime(TimeSpan.FromMilliseconds(v));
            return anim;
        }
    }
}
