using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot290.Config.Anticipation
{
    /// <summary>
    /// The reel anticipation of slot 290 (and the slots built on it): the spin speed, and the durations (ms) of the
    /// anticipation and of its acceleration.
    /// </summary>
    public class Slot290AnticipationConfig : IAnticipationConfig
    {
        public int SpinSpeed { get; set; } = 20;

        public int Duration { get; set; } = 2000;

        public int AccelerationDuration { get; set; } = 1200;
    }
}
