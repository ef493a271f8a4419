/*
 * Angle helpers, in degrees.
 */
namespace TelmeRia.Slot.Wheel
{
    public static class WheelUtils
    {
        public const float CircleAngle = 360;

        public static float AsCircleAngle(float angle)
        {
            // Wraps any angle into 0 to 360, so -30 becomes 330.
            return (angle % CircleAngle + CircleAngle) % CircleAngle;
        }

        public static float GetDistance(float targetAngle, float sourceAngle)
        {
            return GetDistance(targetAngle, sourceAngle, 1);
        }

        public static float GetDistance(float targetAngle, float sourceAngle, float direction)
        {
            // Distance from source to target in the given direction: target 10 and source 350 give
            // 20 with direction 1 and 340 with direction -1.
            return AsCircleAngle(CircleAngle + direction * ((targetAngle) - (sourceAngle)));
        }

        public static float ToRotationsPerMillisecond(this float rotationsPerSecond)
        {
            return rotationsPerSecond * 0.001f;
        }

        public static float ToAnglePerMillisecond(this float rotationsPerMillisecond)
        {
            return rotationsPerMillisecond * CircleAngle;
        }
    }
}
