/*
 * Client for game room endpoints. It builds four RpcAddress objects once in the constructor and
 * reuses them for every call, sending each through the session-checking conveyor with an
 * EmptyServerCommunicator, so response bodies are cast straight to the requested model types.
 * Three calls send an empty object, and the action call posts a JSON body.
 */
using Slots.Common.API.Abstract;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API.GameRoom
{
    public class GameRoomApi : ApiBaseWithSessionCheck, IGameRoomApi
    {
        private readonly RpcAddress _infoGet;
        private readonly RpcAddress _closePromoPost;
        private readonly RpcAddress _gamesGet;
        private readonly RpcAddress _postGameRoomState;

        public GameRoomApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(Slots.Common.Network.ServerType.GameRoom))
        {
            _infoGet = CreateAddressGet("game-room/info");
            _gamesGet = CreateAddressGet("game-room/games");
            _closePromoPost = CreateAddressPost("game-room/promo/close");
            // The action endpoint is the only one flagged to accept an empty data payload, which
            // matches the untyped object its caller requests.
            _postGameRoomState = CreateAddressPost("game-room/action").WithExpectNullData();
        }

        public Task<GameRoomInfoResponse> GetInfoAsync()
        {
            return RequestConveyor.MakeRequestAsync<GameRoomInfoResponse>(
                _infoGet, () => new object());
        }

        public Task<IEnumerable<GameResponse>> GetGamesAsync()
        {
            return RequestConveyor.MakeRequestAsync<IEnumerable<GameResponse>>(
                _gamesGet, () => new object());
        }

        public Task<GameRoomPromoCloseResponse> PostClosePromoAsync()
        {
            return RequestConveyor.MakeRequestAsync<GameRoomPromoCloseResponse>(
                _closePromoPost, () => new object());
        }

        public Task PostGameRoomAction(string value)
        {
            // The value is sent as userActionType in a body serialized with Json.NET.
            return RequestConveyor.MakeRequestAsync<object>(_postGameRoomState, () => new GameRoomJourneyRequest
            {
                userActionType = value,
            }, JsonConvert.SerializeObject, "application/json");
        }
    }

    /// <summary>
    /// Body shape for PostGameRoomAction. The property name is lower-case, as it is serialized.
    /// </summary>
    public class GameRoomJourneyRequest
    {
        public string userActionType { get; set; }
    }
}
