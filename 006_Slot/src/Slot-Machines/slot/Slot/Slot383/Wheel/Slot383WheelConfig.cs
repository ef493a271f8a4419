/*
 * Holds the default wheel settings for this game. They cover stop distance, a reversed spin
 * direction, durations for accelerating, rotating and decelerating, the win animation and the
 * delay from stop to win, and rotation speeds while spinning and while idle. Every property has a
 * public setter, so any default can be overridden. PreIdleAccelerateDuration has no initializer
 * and starts at 0. The sector list reuses the sector item type from another game's wheel code and
 * holds twelve entries, indexed 0 to 11, each pairing a jackpot id with a multiplier id.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot288.Wheel;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot383.Wheel
{
    public class Slot383WheelConfig : IWheelConfig
    {
        public float StopDistance { get; set; } = 0.5f;

        public WheelDirection Direction { get; set; } = WheelDirection.Reversed;

        public int AccelerateDuration { get; set; } = 1300;

        public int PreIdleAccelerateDuration { get; set; }

        public int RotationDuration { get; set; } = 500;

        public int DecelerateDuration { get; set; } = 1500;

        public float RotationsPerSecond { get; set; } = 0.8f;

        public float IdleRotationsPerSecond { get; set; } = 0.6f;

        public int WinAnimationDuration { get; set; } = 2000;

        public int WheelStopToWinDelay { get; set; } = 3000;

        public float DecelerationFactor { get; set; } = .25f;

        public IList<Slot288WheelSectorItem> WheelSectors { get; set; } = new List<Slot288WheelSectorItem>
        {
            new() { SectorIndex = 0, JackpotId = 3, MultiplierId = 1 },
            new() { SectorIndex = 1, JackpotId = 2, MultiplierId = 2 },
            new() { SectorIndex = 2, JackpotId = 1, MultiplierId = 1 },
            new() { SectorIndex = 3, JackpotId = 3, MultiplierId = 3 },
            new() { SectorIndex = 4, JackpotId = 0, MultiplierId = 1 },
            new() { SectorIndex = 5, JackpotId = 1, MultiplierId = 2 },
            new() { SectorIndex = 6, JackpotId = 0, MultiplierId = 3 },
            new() { SectorIndex = 7, JackpotId = 0, MultiplierId = 2 },
            new() { SectorIndex = 8, JackpotId = 2, MultiplierId = 3 },
            new() { SectorIndex = 9, JackpotId = 1, MultiplierId = 3 },
            new() { SectorIndex = 10, JackpotId = 3, MultiplierId = 2 },
            new() { SectorIndex = 11, JackpotId = 2, MultiplierId = 1 }
        };
    }
}
