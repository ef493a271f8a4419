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
        private readonly int _blinkIterations;
        private readonly bool _clear;

        public LineBlinkAction(IReelsLinesObject lineRenderer, float blinkDuration, int blinkIterations, bool clear = true)
        {
            _lineRenderer = lineRenderer;
            _blinkDuration = blinkDuration;
            _blinkIterations = blinkIterations;
            _clear = clear;
            DurationInMilliseconds = blinkDuration * blinkIterations;
        }

        protected override AbstractIntervalAction Build()
        {
            var blink = ActionPlans.Line.Blink(_lineRenderer, _blinkDuration, _blinkIterations);
            return _clear ? new SequenceInterval(blink, ActionPlans.Line.ClearLines(_lineRenderer)) : blink;
        }
    }
}
