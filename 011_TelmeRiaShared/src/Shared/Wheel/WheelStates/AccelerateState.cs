/*
 * Adds half the distance the speed covers in the duration to the current angle; the easing shapes
 * the ramp.
 */
namespace TelmeRia.Slot.Wheel.WheelStates
{
    public class AccelerateState : RotationStateBase
    {
        protected override float GetEndAngle(int duration)
        {
            return GetAccelerateDistance(duration);
        }

        protected override float GetAccelerateDistance(int duration)
        {
            return CurrentAngle + base.GetAccelerateDistance(duration);
        }
    }
}
