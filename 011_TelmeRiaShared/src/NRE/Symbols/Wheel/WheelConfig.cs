/*
 * Stores the settable timing, speed, stopping distance and direction values for one wheel spin
 * behind the IWheelConfig interface; the class holds them and does not compute anything.
 */
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Shared.Slot.Wheel
{
    public class WheelConfig : IWheelConfig
    {
        public int AccelerateDuration { get; set; }
        public int RotationDuration { get; set; }
        public int DecelerateDuration { get; set; }

        /// <summary>
        /// Determines position of stopping
        /// </summary>
        public float DecelerationFactor { get; set; } = 0.25f;

        public float RotationsPerSecond { get; set; }
        public float StopDistance { get; set; }
        public WheelDirection Direction { get; set; }
    }
}
