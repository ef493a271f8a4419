/*
 * A bounceable scroll behaviour that forwards only horizontal drag movement, passing zero as the
 * vertical delta.
 */
namespace Slots.Common.UI
{
    using Monosyne;
    using Monosyne.Scene;

    public class VerticalLockedBounceableScrollBehavior : BounceableScrollBehavior
    {
        public VerticalLockedBounceableScrollBehavior(IFramePulse pulse) : base(pulse)
        {
        }

        public override void Move(Vector2D position, float dx, float dy, float dt)
        {
            base.Move(position, dx, 0, dt);
        }
    }
}
