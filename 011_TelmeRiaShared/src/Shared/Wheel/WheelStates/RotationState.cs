/*
 * Turns at constant speed: 1 rotation per second for 2000 ms adds 720 degrees, signed by
 * direction.
 */
namespace TelmeRia.Slot.Wheel.WheelStates
{
    public class RotationState : RotationStateBase
    {
        protected override float GetEndAngle(int duration)
        {
            return CurrentAngle + Speed.RotationsPerMillisecond * WheelUtils.CircleAngle * duration * Direction;
        }
    }
}
