/*
 * Read-only result of the info endpoint. Because the properties have no setters, their values
 * arrive only through the constructors, whose parameter names match the property names.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftInfoDto
    {
        public LootLiftInfoDataDto Data { get; }

        public LootLiftInfoDto(LootLiftInfoDataDto data)
        {
            Data = data;
        }
    }

    public class LootLiftInfoDataDto
    {
        /// <summary>
        /// Time left before another entry, in milliseconds.
        /// </summary>
        public long EntranceCooldownRemainingMs { get; }
        public int? EntranceCost { get; }
        public int RemainingPaidEntrances { get; }
        /// <summary>
        /// An unfinished game whose GameId lets the per-game API calls continue it.
        /// </summary>
        public LootLiftActiveSessionDto ActiveSession { get; }

        public LootLiftInfoDataDto(
            long entranceCooldownRemainingMs,
            int remainingPaidEntrances,
            int? entranceCost,
            LootLiftActiveSessionDto activeSession)
        {
            EntranceCooldownRemainingMs = entranceCooldownRemainingMs;
            RemainingPaidEntrances = remainingPaidEntrances;
            EntranceCost = entranceCost;
            ActiveSession = activeSession;
        }
    }
}
