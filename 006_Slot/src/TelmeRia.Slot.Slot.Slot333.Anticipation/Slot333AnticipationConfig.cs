/*
 * Default anticipation timings: spin speed 20, duration 2000 and acceleration 1200, all
 * overridable through the setters.
 */
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot333.Anticipation
{
    public class Slot333AnticipationConfig : IAnticipationConfig
    {
        public int SpinSpeed { get; set; } = 20;
        public int Duration { get; set; } = 2000;
        public int AccelerationDuration { get; set; } = 1200;
    }
}
