/*
 * Request carrying only the mobile client version string.
 */
namespace Slots.Common.API.Model.LobbyService.Games
{
    public class GamesInfoRequest
    {
        public string mobileClientVersion;
    }
}
