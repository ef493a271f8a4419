/*
 * Sets the default timings, rotation speeds, angles, direction and sector layout of the wheel,
 * exposed through IWheelConfig. Every value has a public setter. The defaults stand unless other
 * code assigns them, because Slot370MainConfig.Load does not read the wheel config from json.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot370.Configs
{
    public class Slot370WheelConfig : IWheelConfig
    {
        public int GameEntranceDuration { get; set; } = 600;
        public int TickingDelayDuration { get; set; } = 500;
        public int GameCompleteDuration { get; set; } = 600;
        public int GameExitDuration { get; set; } = 1000;
        public int AccelerateDuration { get; set; } = 1000;
        public int RotationDuration { get; set; } = 800;
        public int DecelerateDuration { get; set; } = 1000;
        public int Stopping1To2Duration { get; set; } = 1000;
        public int Stopping2To3Duration { get; set; } = 1000;
        public int Stopping3ToAnticipationDuration { get; set; } = 1000;
        public int StopDuration { get; set; } = 500;
        /// <summary>
        /// This has no initializer, so it defaults to 0.
        /// </summary>
        public int PreIdleAccelerateDuration { get; set; }

        public float IdleRotationsPerSecond { get; set; } = 0.02f;
        public float RotationsPerSecond { get; set; } = 1;
        public float StoppingPhase1PerSecond { get; set; } = 0.6f;
        public float StoppingPhase2PerSecond { get; set; } = 0.2f;
        public float StoppingPhase3PerSecond { get; set; } = 0.09f;
        public float AnticipationPerSecond { get; set; } = 0.055f;

        public int MinAngle { get; set; } = 30;
        public int MaxAngle { get; set; } = 70;

        public float StopDistance { get; set; } = 0.5f;

        public WheelDirection Direction { get; set; } = WheelDirection.Forward;

        public float DecelerationFactor { get; set; } = 0.25f;

        /// <summary>
        /// The wheel's 16 wedges of five sectors each (a sector's SectorId is its wedge, its ServerId its place), as
        /// Slot370BonusWheelProcessor counts them; the wedges' prizes come with the start answer.
        /// </summary>
        public List<Slot370WheelSector> WheelSectors { get; set; } = Enumerable.Range(0, 16 * 5)
            .Select(sector => new Slot370WheelSector { ServerId = sector, SectorId = sector / 5 }).ToList();
    }
}
