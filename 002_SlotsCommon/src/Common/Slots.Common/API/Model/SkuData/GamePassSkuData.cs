/*
 * Game pass payload whose IDurationSkuData Duration is an alias for DurationMinutes, so here the
 * unit is minutes, unlike the millisecond-based types in this namespace.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class GamePassSkuData : IDurationSkuData
    {
        public string GameId { get; set; }

        public long DurationMinutes { get; set; }

        public double FreeTrialDurationInDays { get; set; }

        public string Source { get; set; }

        public long Duration { get => DurationMinutes; set => DurationMinutes = value; }
    }
}
