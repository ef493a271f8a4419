/*
 * Client that fetches one board memory game's info. It uses a GET whose path embeds the game ID
 * and whose request carries the session's user and session IDs.
 */
using System.Threading.Tasks;
using Monosyne.Common.Api;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoardMemoryGame;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class BoardMemoryGameApi : AuthenticatedApi, IBoardMemoryGameApi
    {
        public BoardMemoryGameApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.BoardMemoryGame))
        {
        }

        public Task<GetMemoryGameInfoResponse> GetGameInfo(long gameId)
        {
            // A new address is made on each call; for example, gameId 7 yields the path "7/info".
            return RequestConveyor.MakeRequestAsync<GetMemoryGameInfoResponse>(CreateAddressGet($"{gameId}/info"), CreateAuthenticatedRequest);
        }
    }
}
