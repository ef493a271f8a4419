/*
 * Holds spin speed, duration and acceleration duration settings for reel anticipation.
 */
namespace TelmeRia.Shared.Slot.Anticipation.Config
{
    public class AnticipationConfig : IAnticipationConfig
    {
        public int SpinSpeed { get; set; }
        public int Duration { get; set; }
        public int AccelerationDuration { get; set; }
    }
}
