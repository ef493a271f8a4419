/*
 * Legacy points summary with a count, the points held and required, medal image URLs and a rewards
 * amount.
 */
namespace Slots.Common.API.Model.LegacyPoint
{
    public class LegacyPointsResponse
    {
        public int Count { get; set; }
        public double LegacyPoints { get; set; }
        public double LegacyPointsRequired { get; set; }
        public string MedalUrl { get; set; }
        public string[] SizingMedalsUrl { get; set; }
        public double Rewards { get; set; }
    }
}
