/*
 * Precomputes one speed in three units: 2 rotations per second gives 0.002 rotations and 0.72
 * degrees per millisecond.
 */
namespace TelmeRia.Slot.Wheel.WheelStates
{
    public class RotationSpeed
    {
        public readonly float RotationsPerSecond;
        public readonly float RotationsPerMillisecond;
        public readonly float AnglePerMillisecond;

        public RotationSpeed(float rotationsPerSecond)
        {
            RotationsPerSecond = rotationsPerSecond;
            RotationsPerMillisecond = rotationsPerSecond.ToRotationsPerMillisecond();
            AnglePerMillisecond = RotationsPerMillisecond.ToAnglePerMillisecond();
        }
    }
}
