/*
 * Timing and motion settings for a wheel: three phase durations, rotations per second, stop
 * distance, direction and a deceleration factor.
 */
namespace TelmeRia.Slot.Wheel;

public interface IWheelConfig
{
    int AccelerateDuration { get; }
    int RotationDuration { get; }
    int DecelerateDuration { get; }
    float RotationsPerSecond { get; }
    float StopDistance { get; }
    WheelDirection Direction { get; }
    float DecelerationFactor { get; }
}
