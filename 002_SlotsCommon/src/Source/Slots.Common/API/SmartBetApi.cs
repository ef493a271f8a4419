/*
 * Queries the SmartBet server for eligible bets, the closest valid bet and waged bets for a
 * machine. Every address here goes through the private CreateGetAddress instead of the base
 * CreateAddressGet. That method builds an RpcAddress with URI placement and
 * WithExpectNonSuccessStatusCode. The game session is kept only to copy its session and user ids
 * into the waged-bets query string.
 */
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.SmartBet;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{

    public class SmartBetApi : ApiBaseWithSessionCheck, ISmartBetApi
    {
        private readonly IGameSession _gameSession;

        public SmartBetApi(IRequestConveyorWithSessionCheck requestConveyor, IGameSession gameSession) : base(requestConveyor, new EmptyServerCommunicator(ServerType.SmartBet))
        {
            _gameSession = gameSession;
        }

        public Task<BetsResponse> GetBetsAsync(int machineId)
        {
            return RequestConveyor.MakeRequestAsync<BetsResponse>(
                CreateGetAddress($"external/bets/eligibility/{machineId}"), () => new { });
        }

        public Task<BetResponse> GetClosestBetAsync(int machineId, int baseBet, int betMultiplier)
        {
            return RequestConveyor.MakeRequestAsync<BetResponse>(
                CreateGetAddress($"external/closestBet/{machineId}"),
                () => new ClosedBetRequest
                {
                    baseBet = baseBet,
                    betMultiplier = betMultiplier,
                });
        }

        public Task<WagedBetsResponse> GetWagedBetsAsync(int machineId, int[] wagers)
        {
            // Wagers 1 and 5 give "wagers=1&wagers=5". An empty array gives an empty string, which
            // leaves the path ending in "&".
            var wagersStr = string.Join("&", wagers.Select(w => $"wagers={w}"));
            // SessionInfo is read at call time, so the ids reflect the current session rather than
            // the one at construction.
            var path = $"public/bets/wagedBets?sessionId={_gameSession.SessionInfo.sessionId}&userId={_gameSession.SessionInfo.userDbId}&machineId={machineId}&{wagersStr}";

            return RequestConveyor.MakeRequestAsync<WagedBetsResponse>(
                CreateGetAddress(path),
                () => new object());
        }

        private RpcAddress CreateGetAddress(string rpcMethod)
        {
            return
                new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.URI).WithExpectNonSuccessStatusCode();
        }

        /// <summary>
        /// Payload for GetClosestBetAsync; its two public fields hold the values passed in.
        /// </summary>
        private class ClosedBetRequest
        {
            public int baseBet;
            public int betMultiplier;
        }

        private class WagedBetsRequest
        {
            public string userId;
            public string sessionId;
            public int machineId;
            public string[] antebetFeatures;
            public int[] wagers;
        }
    }
}
