/*
 * Carries GameInfoData, assignable only in the constructor, plus an UpdatePackages flag that is
 * true unless the caller passes false.
 */
using Slots.Common.API.Model.LobbyService.Games;

namespace Slots.Common.Events
{
    public class GamesInfoLoadedEvent
    {
        public GameInfoData Response { get; private set; }
        public bool UpdatePackages { get; }

        public GamesInfoLoadedEvent(GameInfoData response, bool updatePackages = true)
        {
            Response = response;
            UpdatePackages = updatePackages;
        }
    }
}
