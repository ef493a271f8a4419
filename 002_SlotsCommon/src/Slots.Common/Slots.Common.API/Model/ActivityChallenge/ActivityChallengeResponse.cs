/*
 * Activity challenge state for a game: current and previous bar progress percentages plus a list
 * of bar sections.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.ActivityChallenge
{
    public class ActivityChallengeResponse
    {
        public string GameId { get; set; }
        public float BarProgressPercentCurrent { get; set; }
        public float BarProgressPercentBefore { get; set; }
        public List<BarSection> BarSections { get; set; }
    }

    /// <summary>
    /// One bar section with its order, a lower bound percent, a multiplier percent, and a decrease
    /// duration in milliseconds.
    /// </summary>
    public class BarSection
    {
        public int Order { get; set; }
        public long DecreaseDurationMillis { get; set; }
        public float LowerBoundPercent { get; set; }
        public float MultiplierPercent { get; set; }
    }
}
