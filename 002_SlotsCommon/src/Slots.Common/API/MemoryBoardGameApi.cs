/*
 * Wraps the memory board game service in two calls: one reads a game's info and one submits a
 * pick. Both go through the session-checked request conveyor with the form content type and no
 * custom serializer.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoardMemoryGame;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class MemoryBoardGameApi : ApiBaseWithSessionCheck, IBoardMemoryGameApi
    {
        public MemoryBoardGameApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.BoardMemoryGame))
        {
        }

        /// <summary>
        /// The address is built on every call because the game id is part of the path: gameId 42
        /// gives "42/info".
        /// </summary>
        public Task<GetMemoryGameInfoResponse> GetGameInfoAsync(long gameId) =>
            RequestConveyor.MakeRequestAsync<GetMemoryGameInfoResponse>(CreateAddressGet($"{gameId}/info"),
                () => new {}, null, JsonProvider.CONTENT_TYPE_FORM);

        /// <summary>
        /// Sends position and boardId in the body to "{gameId}/pick", e.g. "42/pick". Neither value
        /// is range-checked here.
        /// </summary>
        public Task<PickMemoryBoardResponse> PickAsync(long gameId, int position, int boardId) =>
            RequestConveyor.MakeRequestAsync<PickMemoryBoardResponse>(
                CreateAddressPost($"{gameId}/pick"),
                () => new PickMemoryBoardItemRequest
                {
                    position = position,
                    boardId = boardId
                },
                null, JsonProvider.CONTENT_TYPE_FORM);
    }
}
