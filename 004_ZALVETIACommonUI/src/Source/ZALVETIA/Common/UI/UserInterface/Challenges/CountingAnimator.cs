/*
 * Counts a text node's displayed number from a start value to an end value. A linear interpolation
 * writes each intermediate value into the template. Start and StartAsync each build a new
 * ActionActivator, and Stop acts on the most recent one, so Stop must come after one of them.
 * CountingDuration is read when the animation is built, so set it before starting.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Utils;

namespace ZALVETIA.Common.UserInterface.Challenges
{
    public class CountingAnimator
    {
        private const int EmptyDuration = 1500;

        private readonly IFramePulse _framePulse;

        private Monosyne.Actions.ActionActivator _actionActivator;

        private readonly long _startValue;
        private readonly long _endValue;

        private readonly ITextRenderer _text;

        private readonly string _stringTemplate;

        /// <summary>
        /// This is the default length of the interpolation. A change only affects animations built
        /// after it.
        /// </summary>
        private int _countingDuration = 2000;


        public CountingAnimator(double startValue, double endValue, AbstractTextRendererNode text,
            string stringTemplate = "{0}")
        {
            _framePulse = text.Game.FramePulse;

            // The cast truncates toward zero. For example, 12.9 counts from 12.
            _startValue = (long) startValue;
            _endValue = (long) endValue;

            _text = text.TextRenderer;

            _stringTemplate = stringTemplate;
        }

        public int CountingDuration
        {
            get => _countingDuration;
            set => _countingDuration = value;
        }

        public void Start(int delay = 0)
        {
            _actionActivator = new ActionActivator(_framePulse);

            // The start value is written at once, so the text is already correct during the delay.
            _text.Text = string.Format(_stringTemplate, _startValue.ToCommaSeparatedString());

            // The empty action holds the sequence for delay before the count begins.
            _actionActivator.Action = new SequenceInterval(new List<AbstractIntervalAction>
            {
                new EmptyIntervalAction(delay),
                CountingAnimation()
            });

            _actionActivator.Start();
        }
        
        public async Task<bool> StartAsync()
        {
            var tcs = new TaskCompletionSource<bool>();

            _actionActivator = new ActionActivator(_framePulse);

            _text.Text = string.Format(_stringTemplate, _startValue.ToCommaSeparatedString());

            // This path has no delay step, unlike Start.
            _actionActivator.Action = new SequenceInterval(new IntervalAction(CountingAnimation()));

            _actionActivator.Start();
            // The task completes when the activator reports Ended. TrySetResult lets later Ended
            // calls pass without error.
            _actionActivator.Ended += () => tcs.TrySetResult(true);

            await tcs.Task;

            return true;
        }

        public void Stop()
        {
            _actionActivator.Stop();
        }

        private AbstractIntervalAction CountingAnimation()
        {
            var anim = new InterpolateIntervalAction<double>()
                .WithParameters(
                    _countingDuration,
                    _startValue,
                    _endValue,
                    MathHelper.LinearInterpolation
                );
            // Each interpolated double is truncated to long and then formatted with
            // ToCommaSeparatedString. For example, with the template "{0} pts", a value of 1234.7
            // becomes 1234 before formatting.
            anim.ValueChange += v => { _text.Text = string.Format(_stringTemplate, ((long) v).ToCommaSeparatedString()); };
            return anim;
        }
    }
}
