/*
 * Interval action that interpolates a Vector2D from a start position to a destination and begins
 * at the start value; its Update always passes zero as the last update time to the base update.
 */
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    public class MovePositionAction : InterpolateIntervalAction<Vector2D>
    {
        public MovePositionAction( Vector2D start, Vector2D dest )
        {
            StartValue = start;
            EndValue = dest;
            Value = start;
        }

        protected override bool Update( float elapsedtime, float lastupdatetime )
        {
            return base.Update( elapsedtime, 0 );
        }
    }
}
