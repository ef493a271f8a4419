/*
 * Boost mode settings: the enabled and teaser levels, a duration cap in minutes, and
 * RusDiffMultiplier.
 */
namespace Slots.Common.API.Model.BoostMode
{
    public class BoostConfigResponseDto
    {
        public int EnabledLevel { get; set; }

        public int TeaserLevel { get; set; }

        public long DurationCapInMin { get; set; }

        public int RusDiffMultiplier { get; set; }
    }
}
