/*
 * Declares one asynchronous call fetching board game progress for a given BoardGameType.
 */
using Slots.Common.API.Model.BoardGameTrigger;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IBoardGameTriggersApi
    {
        Task<BoardGameProgressResponse> GetProgress(BoardGameType gameType);
    }
}
