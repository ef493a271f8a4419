/*
 * Holds a single preloader URL string.
 */
namespace Slots.Common.API.Model.LobbyService.HighScores
{
    public class PreloaderItem
    {
        public string PreloaderUrl { get; set; }
    }
}
