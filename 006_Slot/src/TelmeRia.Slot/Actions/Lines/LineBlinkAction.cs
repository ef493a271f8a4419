using Monosyne.Actions.Interval;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>Hides and shows the drawn win lines, once per iteration; then takes them off the reels, unless clear is false.</summary>
    public class LineBlinkAction : BaseAction
    {
        private readonly IReelsLinesObject _lineRenderer;
        private readonly float _blinkDuration;
        protected readonly int _iterations;
        private readonly bool _clear;

        public LineBlinkAction(IReelsLinesObject lineRenderer, float blinkDuration, int blinkIterations, bool clear = true)
        {
            _lineRenderer = lineRenderer;
            _blinkDuration = blinkDuration;
            _iterations = blinkIterations;
            _clear = clear;
            DurationInMilliseconds = blinkDuration * blinkIterations;
        }

        /// <summary>Half a blink: the lines' opacity from one alpha (0..255) to the other.</summary>
        protected AbstractIntervalAction CreateInterpolateAction(int fromAlpha, int toAlpha)
        {
            return new InterpolateIntervalAction<float>().WithParameters(_blinkDuration / 2f, fromAlpha, toAlpha,
                (from, to, t) => from + (to - from) * t,
                alpha =>
                {
                    if (_lineRenderer?.Node != null) _lineRenderer.Node.TransformModel.Opacity = alpha / 255f;
                });
        }

        protected override AbstractIntervalAction Build()
        {
            var blink = ActionPlans.Line.Blink(_lineRenderer, _blinkDuration, _iterations);
            return _clear ? new SequenceInterval(blink, ActionPlans.Line.ClearLines(_lineRenderer)) : blink;
        }

    }
}
