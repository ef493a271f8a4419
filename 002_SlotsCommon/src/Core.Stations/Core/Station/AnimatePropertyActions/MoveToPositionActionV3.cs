/*
 * Interval action that moves a V3 scene node's transform position to a fixed destination, starting
 * from the node's position at Begin. Each interpolated value is written to the node through the
 * ValueChange handler, and the duration is given in whole milliseconds.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Slots.Common.Utils.AnimatePropertyActions
{
    public class MoveToPositionActionV3 : InterpolateIntervalAction<Vector2D>
    {
        private readonly AbstractNode _source;
        private readonly Vector2D _dest;

        public MoveToPositionActionV3(AbstractNode source, Vector2D dest, int duration)
        {
            _source = source;
            _dest = dest;
            DurationInMilliseconds = duration;
            ValueChange += obj => _source.TransformModel.Position = obj;
        }

        public override void Begin()
        {
            // Captured at Begin, so the move starts from wherever the node sits at that moment.
            StartValue = _source.TransformModel.Position;
            base.Begin();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // Re-assigned before each base update.
            EndValue = _dest;
            return base.Update(elapsedtime, lastupdatetime);
        }
    }
}
