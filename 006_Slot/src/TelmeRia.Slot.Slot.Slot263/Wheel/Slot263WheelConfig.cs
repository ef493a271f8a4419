using System.Collections.Generic;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    /// <summary>
    /// A wheel of slot 263 (the inner, outer, instant and wheel of fortune wheels): how it turns, and its sectors.
    /// </summary>
    public class Slot263WheelConfig : IWheelConfig
    {
        public int AccelerateDuration { get; set; } = 500;

        public int RotationDuration { get; set; } = 2000;

        public int DecelerateDuration { get; set; } = 2500;

        public float RotationsPerSecond { get; set; } = 1;

        public float StopDistance { get; set; } = 1;

        public WheelDirection Direction { get; set; } = WheelDirection.Right;

        public float DecelerationFactor { get; set; } = 1;

        /// <summary>The sectors of the wheel, in order, each with the prize it holds.</summary>
        public IList<Slot263WheelSector> SectorPrizes { get; set; } = new List<Slot263WheelSector>();
    }

    /// <summary>A sector of a slot 263 wheel: the prize (content) it holds.</summary>
    public class Slot263WheelSector
    {
        public int Value { get; set; }
    }
}
