using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;

namespace Slots.Common.Utils.AnimatePropertyActions
{
    /// <summary>
    ///     Custom action for scaling.
    /// </summary>
    public class ScaleAction : InterpolateIntervalAction<Vector2D>
    {
        /// <param name="source">Scaling model</param>
        /// <param name="duration">Duration time in ms</param>
        /// <param name="startScale">Start value of scale</param>
        /// <param name="endScale">End value of scale</param>
        public ScaleAction(GameComponent source, float duration, Vector2D startScale, Vector2D endScale)
        {
            WithParameters(duration, startScale, endScale, Vector2D.LinearInterpolation);
            SubscribeValueChange(source);
        }

        private void SubscribeValueChange(GameComponent source)
        {
            ValueChange += x => source.GetTransformModel().Scale = x;
        }
    }
}
