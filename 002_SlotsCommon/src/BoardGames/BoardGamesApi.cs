/*
 * Adds two board game reads on top of the inherited InfinityChallengeApi members. It talks to the
 * board games server through a BaseServerCommunicator rather than the empty communicator several
 * other APIs here use. Both methods send a BoardGameRequest holding only boardId, serialized to
 * JSON with Json.NET, to a GET address created once in the constructor, and they return the
 * conveyor's task unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Monosyne.Utils.EventJournal;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoardGame;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class BoardGamesApi : InfinityChallengeApi, IProgressReducerApi, IBoardGameApi
    {
        public BoardGamesApi(
        IDtoFormatter dtoFormatter,
        IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.BoardGames))
        {
            _hitPointConfigRpcAddress = CreateAddressGet("hitpoint");
            _goalRpcAddress = CreateAddressGet("user/goal");
        }

        /// <summary>
        /// The body comes from a factory lambda that captures boardId, so the conveyor builds the
        /// request object rather than this method.
        /// </summary>
        public Task<IList<HitPointData>> GetHitPointConfigurationAsync(int boardId)
        {
            return RequestConveyor.MakeRequestAsync<IList<HitPointData>>(
                _hitPointConfigRpcAddress,
                () => new BoardGameRequest
                {
                    boardId = boardId
                },
                JsonConvert.SerializeObject,
                Communication.JsonContentType);
        }

        public Task<BoardGameGoalResponse> GetGoalAsync(int boardId)
        {
            return RequestConveyor.MakeRequestAsync<BoardGameGoalResponse>(
                _goalRpcAddress,
                () => new BoardGameRequest
                {
                    boardId = boardId
                },
                JsonConvert.SerializeObject,
                Communication.JsonContentType);
        }
        
        private readonly RpcAddress _hitPointConfigRpcAddress;
        private readonly RpcAddress _goalRpcAddress;
    }
}
