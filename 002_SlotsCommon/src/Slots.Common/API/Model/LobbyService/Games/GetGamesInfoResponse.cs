/*
 * Top-level games response holding the list of game types.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.LobbyService.Games
{
    public class GetGamesInfoResponse
    {
        public List<GameType> games { get; set; }
    }
}
