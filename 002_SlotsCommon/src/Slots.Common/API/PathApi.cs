/*
 * Reads path configuration, checkpoints and per-user state from the path service, and posts a
 * move. Three addresses are fixed in the constructor. The state address depends on the current
 * session and is built on each call, and the game session is kept only for that user id.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Album;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class PathApi : ApiBaseWithSessionCheck, IPathApi
    {
        /// <summary>
        /// Used only by GetState, to put the user id into the state path.
        /// </summary>
        private readonly IGameSession _gameSession;
        private readonly RpcAddress _configAddress;
        private readonly RpcAddress _checkpointsAddress;
        private readonly RpcAddress _moveAddress;

        public PathApi(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.Path))
        {
            _gameSession = gameSession;
            _configAddress = CreateAddressGet("pathConfig");
            _checkpointsAddress = CreateAddressGet("checkpoints");
            _moveAddress = CreateAddressPost("movement");
        }

        public Task<ConfigResponse> GetConfig()
        {
            return RequestConveyor.MakeRequestAsync<ConfigResponse>(_configAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<IEnumerable<CheckpointsResponse>> GetCheckpoints()
        {
            return RequestConveyor.MakeRequestAsync<IEnumerable<CheckpointsResponse>>(_checkpointsAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<StateResponse> GetState()
        {
            // SessionInfo is read at call time, so the path uses whichever user the session holds
            // then. For example, userDbId 1001 gives "user/1001/state".
            var stateAddress = CreateAddressGet($"user/{_gameSession.SessionInfo.userDbId}/state");

            return RequestConveyor.MakeRequestAsync<StateResponse>(stateAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        /// <summary>
        /// The move request sends an empty body with no step count or target in it.
        /// </summary>
        public Task<MoveResponse> Move()
        {
            return RequestConveyor.MakeRequestAsync<MoveResponse>(_moveAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }
    }
}
