/*
 * Client for trail games that stores no addresses. Each call builds its address from the game id
 * and sends an authenticated request through the conveyor, with form content type.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Trail;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class TrailGameApi : AuthenticatedApi, Abstract.ITrailGameApi
    {
        public TrailGameApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor)
            : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.Trail))
        {
        }

        public Task<TrailGameInfoResponse> GetTrailGameInfo(int gameId)
        {
            // A new address is built on every call; gameId 42 gives "public/game/42/info/", with
            // the trailing slash kept.
            var address = CreateAddressGet($"public/game/{gameId}/info/");
            return RequestConveyor.MakeRequestAsync<TrailGameInfoResponse>(
                address, CreateAuthenticatedRequest, null, Communication.FormContentType);
        }

        public Task<TrailThrowDiceResponse> GetTrailThrowDice(int gameId)
        {
            // Same pattern as the info call; gameId 42 gives "public/game/42/throw-dice/".
            var address = CreateAddressGet($"public/game/{gameId}/throw-dice/");
            return RequestConveyor.MakeRequestAsync<TrailThrowDiceResponse>(
                address, CreateAuthenticatedRequest, null, Communication.FormContentType);
        }
    }
}
