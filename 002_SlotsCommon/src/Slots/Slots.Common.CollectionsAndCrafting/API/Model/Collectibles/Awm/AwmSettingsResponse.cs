/*
 * Holds an integer timer countdown, the level from which collectibles open, and two URL strings;
 * it is data only.
 */
namespace Slots.Common.API.Model.Collectibles
{
    public class AwmSettingsResponse
    {
        public int CollectiblesTimerCountdown { get; set; }
        public int CollectiblesOpensFromLevel { get; set; }
        public string CollectiblesLobbyVideoUrl { get; set; }
        public string AwmLandingPageUrl { get; set; }
    }
}
