/*
 * Couples a list of sub-games with the raw games response. Both references are stored as given in
 * the constructor and cannot be reassigned afterwards.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.LobbyService.Games
{
    public class GameInfoData
    {
        public GetGamesInfoResponse RawResponse { get; }

        public List<GameSubType> SubGames { get; }

        public GameInfoData(List<GameSubType> subGames, GetGamesInfoResponse rawResponse)
        {
            SubGames = subGames;
            RawResponse = rawResponse;
        }
    }
}
