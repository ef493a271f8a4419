/*
 * Pulses a scene node's scale from 1 up to 1 + delta and back, repeated a set number of times
 * within one total duration. The freeze coefficient sets the share of that duration spent holding
 * at the peak. The rest is split evenly between the grow and shrink tweens. Every piece is divided
 * by the iteration count.
 */
using TelmeRia.Core.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Actions.Scale
{
    internal class ScaleBlinkAction : BaseAction
    {
        protected readonly AbstractNode _objectToScale;
        protected readonly float _scaleDelta;
        protected readonly float _freezeCoef;
        protected readonly float _duration;
        protected readonly int _iterations;

        public ScaleBlinkAction(AbstractNode obj, float scaleDelta, float freezeCoef, float duration, int iterations)
        {
            _objectToScale = obj;
            _scaleDelta = scaleDelta;
            _freezeCoef = freezeCoef;
            _duration = duration;
            _iterations = iterations;
        }

        protected override AbstractIntervalAction Build()
        {
            // A zero or negative duration yields an empty action, so the node is not scaled at
            // all.
            if (_duration <= 0)
            {
                return new EmptyIntervalAction();
            }

            // Example: duration 1000, freeze coef 0.2, 2 iterations gives freeze 200 and each
            // tween (1000 - 200) / 2 = 400; per iteration that is 100 and 200, so two cycles of
            // 200 + 100 + 200 fill 1000.
            var freezeDelay = _duration * _freezeCoef;
            var durationOfOneScale = (_duration - freezeDelay) / 2;

            freezeDelay /= _iterations;
            durationOfOneScale /= _iterations;

            // The freeze delay is truncated to an integer for DelayAction, so a fractional part is
            // dropped on each cycle.
            return new RepeatInterval(new SeriesAction(
                    GetScaleAnimation(_objectToScale, Quad.EaseOut, durationOfOneScale, 1, 1 + _scaleDelta),
                    new DelayAction((int)freezeDelay),
                    GetScaleAnimation(_objectToScale, Quad.EaseInOut, durationOfOneScale, 1 + _scaleDelta, 1)
            ), _iterations);
        }

        protected virtual AbstractIntervalAction GetScaleAnimation(AbstractNode obj, System.Func<float, float, float, float> func,
            float duration, float from, float to)
        {
            // The value is interpolated linearly between from and to, while the easing function
            // reshapes the time ratio; each value sets both scale axes to the same factor.
            var action = new InterpolateIntervalAction<float>().WithParameters(duration, from, to, MathHelper.LinearInterpolation)
                    .WithTimeFunction(r => func(r, 0, 1));

            action.ValueChange += (x) =>
            {
                obj.TransformModel.Scale = new Vector2D(x, x);
            };

            return action;
        }
    }
}
