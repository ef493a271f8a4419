/*
 * Async contract for a memory board game: reading a game's info by id and picking a position on a
 * board within it.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.BoardMemoryGame;

namespace Slots.Common.API
{
    public interface IBoardMemoryGameApi
    {
        Task<GetMemoryGameInfoResponse> GetGameInfoAsync(long gameId);

        Task<PickMemoryBoardResponse> PickAsync(long gameId, int position, int boardId);
    }
}
