/*
 * Interval action that slides a component's transform position to a fixed destination, starting
 * from wherever the component is when the action begins. Each interpolated value is written into
 * the transform through the ValueChange handler.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;

namespace Slots.Common.Utils.AnimatePropertyActions
{
    public class MoveToPositionAction : InterpolateIntervalAction<Vector2D>
    {
        private readonly GameComponent _source;
        private readonly Vector2D _dest;

        public MoveToPositionAction(GameComponent source, Vector2D dest, float duration)
        {
            _source = source;
            _dest = dest;
            DurationInMilliseconds = duration;
            ValueChange += obj => _source.GetTransformModel().Position = obj;
        }

        public override void Begin()
        {
            // The start is captured at Begin rather than at construction, so a component moved in
            // between starts from its new position.
            StartValue = _source.GetTransformModel().Position;
            base.Begin();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // The end value is re-assigned before every base update.
            EndValue = _dest;
            return base.Update(elapsedtime, lastupdatetime);
        }
    }
}
