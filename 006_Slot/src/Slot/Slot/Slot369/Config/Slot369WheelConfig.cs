/*
 * Configures the Slot369 wheel through settable properties, most of which have defaults: timings
 * for each animation phase, rotation speeds per phase, a stop angle range, stop distance,
 * direction and deceleration factor. The constructor builds a 60-entry sector table that links
 * each server result index to a visual sector and a feature type. It also builds a map from the
 * four jackpot types to numeric ids. A caller can overwrite any of these after construction.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot369.Config
{

    /// <summary>
    /// Callers can overwrite any property after construction. The values below apply only if
    /// nothing replaces them.
    /// </summary>
    public class Slot369WheelConfig : IWheelConfig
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
        /// This is the only duration with no initializer, so it is 0 unless set.
        /// </summary>
        public int PreIdleAccelerateDuration { get; set; }

        /// <summary>
        /// Idle speed is far below the spin speed of 1. The stopping rates then fall through phases
        /// 1, 2 and 3 and then anticipation: 0.6, 0.2, 0.09 and 0.055.
        /// </summary>
        public float IdleRotationsPerSecond { get; set; } = 0.02f;
        public float RotationsPerSecond { get; set; } = 1;
        public float StoppingPhase1PerSecond { get; set; } = 0.6f;
        public float StoppingPhase2PerSecond { get; set; } = 0.2f;
        public float StoppingPhase3PerSecond { get; set; } = 0.09f;
        public float AnticipationPerSecond { get; set; } = 0.055f;

        /// <summary>
        /// MinAngle must stay at or below MaxAngle for the range to make sense. The defaults are 30
        /// to 70.
        /// </summary>
        public int MinAngle { get; set; } = 30;
        public int MaxAngle { get; set; } = 70;

        public float StopDistance { get; set; } = 0.5f;

        public WheelDirection Direction { get; set; } = WheelDirection.Forward;

        public float DecelerationFactor { get; set; } = 0.25f;

        /// <summary>
        /// Each entry pairs a server result index with a sector id and a feature type. The table is
        /// filled by the constructor.
        /// </summary>
        public List<Wheel.Wheel.Slot369WheelSector> JackpotWheelSectors { get; set; }

        /// <summary>
        /// Only the four jackpot types have ids. The three feature types have no entry.
        /// </summary>
        public Dictionary<string, int> JackpotTypeToIdMapping { get; set; }


        /// <summary>
        /// Fills the sector table in ServerId order, 0 to 59, in runs of five. Each SectorId equals
        /// ServerId / 5 in integer division, which gives 12 sectors of five indexes each. For
        /// example, ServerId 37 gives 37 / 5 = 7, which is MINOR_JACKPOT.
        /// </summary>
        public Slot369WheelConfig()
        {
            JackpotWheelSectors = new List<Wheel.Wheel.Slot369WheelSector>();
            // Sector 0 (indexes 0 to 4) is MINI_JACKPOT. MINI appears again at sector 5, so ten
            // server indexes lead to a mini jackpot.
            JackpotWheelSectors.Add(CreateWheelSector(0, 0, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(1, 0, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(2, 0, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(3, 0, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(4, 0, Slot369WheelSectorType.MINI_JACKPOT));
            // Sector 1 is MAJOR_JACKPOT, the only MAJOR sector.
            JackpotWheelSectors.Add(CreateWheelSector(5, 1, Slot369WheelSectorType.MAJOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(6, 1, Slot369WheelSectorType.MAJOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(7, 1, Slot369WheelSectorType.MAJOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(8, 1, Slot369WheelSectorType.MAJOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(9, 1, Slot369WheelSectorType.MAJOR_JACKPOT));
            // HEFTY_HEN_FEATURE is used by sectors 2, 8 and 11, which is 15 indexes.
            JackpotWheelSectors.Add(CreateWheelSector(10, 2, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(11, 2, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(12, 2, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(13, 2, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(14, 2, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            // WIND_MEAL_FEATURE is used by sectors 3, 6 and 10, which is also 15 indexes.
            JackpotWheelSectors.Add(CreateWheelSector(15, 3, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(16, 3, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(17, 3, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(18, 3, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(19, 3, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            // Sector 4 is the only MEGA_SOCIAL_JACKPOT sector.
            JackpotWheelSectors.Add(CreateWheelSector(20, 4, Slot369WheelSectorType.MEGA_SOCIAL_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(21, 4, Slot369WheelSectorType.MEGA_SOCIAL_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(22, 4, Slot369WheelSectorType.MEGA_SOCIAL_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(23, 4, Slot369WheelSectorType.MEGA_SOCIAL_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(24, 4, Slot369WheelSectorType.MEGA_SOCIAL_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(25, 5, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(26, 5, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(27, 5, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(28, 5, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(29, 5, Slot369WheelSectorType.MINI_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(30, 6, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(31, 6, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(32, 6, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(33, 6, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(34, 6, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            // Sector 7 is the only MINOR_JACKPOT sector.
            JackpotWheelSectors.Add(CreateWheelSector(35, 7, Slot369WheelSectorType.MINOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(36, 7, Slot369WheelSectorType.MINOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(37, 7, Slot369WheelSectorType.MINOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(38, 7, Slot369WheelSectorType.MINOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(39, 7, Slot369WheelSectorType.MINOR_JACKPOT));
            JackpotWheelSectors.Add(CreateWheelSector(40, 8, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(41, 8, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(42, 8, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(43, 8, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(44, 8, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            // Sector 9 is the only BARN_BONUS_FEATURE sector.
            JackpotWheelSectors.Add(CreateWheelSector(45, 9, Slot369WheelSectorType.BARN_BONUS_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(46, 9, Slot369WheelSectorType.BARN_BONUS_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(47, 9, Slot369WheelSectorType.BARN_BONUS_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(48, 9, Slot369WheelSectorType.BARN_BONUS_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(49, 9, Slot369WheelSectorType.BARN_BONUS_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(50, 10, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(51, 10, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(52, 10, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(53, 10, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(54, 10, Slot369WheelSectorType.WIND_MEAL_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(55, 11, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(56, 11, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(57, 11, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(58, 11, Slot369WheelSectorType.HEFTY_HEN_FEATURE));
            JackpotWheelSectors.Add(CreateWheelSector(59, 11, Slot369WheelSectorType.HEFTY_HEN_FEATURE));

            // These ids do not follow sector ids. For example, MAJOR is sector 1 but has id 2, and
            // MEGA_SOCIAL is sector 4 but has id 3. A jackpot id must not be used as a sector id.
            JackpotTypeToIdMapping = new Dictionary<string, int>()
            {
                { Slot369WheelSectorType.MINI_JACKPOT, 0 },
                { Slot369WheelSectorType.MINOR_JACKPOT, 1 },
                { Slot369WheelSectorType.MAJOR_JACKPOT, 2 },
                { Slot369WheelSectorType.MEGA_SOCIAL_JACKPOT, 3 },
            };
        }
        
        /// <summary>
        /// Builds one sector. serverId, sectorId and featureType are stored without checks.
        /// </summary>
        private Wheel.Wheel.Slot369WheelSector CreateWheelSector(int serverId, int sectorId, string featureType)
        {
            return new Wheel.Wheel.Slot369WheelSector()
            {
                ServerId = serverId,
                SectorId = sectorId,
                FeatureType = featureType
            };
        }
    }
}
