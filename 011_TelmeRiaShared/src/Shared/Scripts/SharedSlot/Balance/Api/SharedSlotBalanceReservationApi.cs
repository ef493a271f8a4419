/*
 * Reserves coins for a shared slot. GetReservationToken sends a PUT to the reserveCoins endpoint
 * through the session-checking request conveyor, with a JSON body holding the bet token and the
 * session's user id. It reads the reply as SharedSlotBalanceReservationResponseDto. The address
 * and session header are built on each call from the current game session.
 */
using System.Collections.Generic;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Core;
using Core.Http;
using TelmeRia.Shared.SharedSlot.Balance.Data;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Balance.Api
{
    public class SharedSlotBalanceReservationApi : ApiBaseWithSessionCheck
    {
        /// <summary>
        /// Read on every call, so assigning a new value changes the endpoint for later requests.
        /// </summary>
        public static string BalanceReservationEndpoint = "reserveCoins";

        private readonly IGameSession _gameSession;
        
        public SharedSlotBalanceReservationApi(IRequestConveyorWithSessionCheck requestConveyor, IGameSession gameSession) 
            : base(requestConveyor, new EmptyServerCommunicator((ServerType)147))
        {
            _gameSession = gameSession;
        }

        public Task<SharedSlotBalanceReservationResponseDto> GetReservationToken(string betToken)
        {
            // The body is serialized with JsonConvert.SerializeObject and sent as
            // application/json. The DTO's lowercase property names appear in the JSON as written.
            return RequestConveyor.MakeRequestAsync<SharedSlotBalanceReservationResponseDto>(
                CreatePutCall(BalanceReservationEndpoint),
                () => new SharedSlotBalanceReservationRequestDto
                {
                    betToken = betToken,
                    userId = _gameSession.SessionInfo.userDbId.ToString(),
                }, JsonConvert.SerializeObject, "application/json");
        }

        private RpcAddress CreatePutCall(string rpcMethod)
        {
            // Every reservation call uses the user placement and HTTP PUT, with WithNoCache and
            // WithExpectNonSuccessStatusCode applied.
            return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.REQ_USER, HttpMethod.eHttpPut, CreateHeaders())
                .WithNoCache().WithExpectNonSuccessStatusCode();
        }

        private Dictionary<string, string> CreateHeaders()
        {
            // The session id is read from the game session each time headers are built.
            return new()
            {
                {"session-session_id", _gameSession.SessionInfo.sessionId },
            };
        }
    }
}
