/*
 * Three read-only int settings, spin speed, duration and acceleration duration, with no unit
 * stated.
 */
namespace TelmeRia.Shared.Slot.Anticipation.Config
{
    public interface IAnticipationConfig
    {
        int SpinSpeed { get; }

        int Duration { get; }

        int AccelerationDuration { get; }
    }
}
