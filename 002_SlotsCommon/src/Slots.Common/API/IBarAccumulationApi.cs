/*
 * Async contract that reads board game progress for the given board game type.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.BoardGameTrigger;

namespace Slots.Common.API
{
    public interface IBarAccumulationApi
    {
        Task<BoardGameProgressResponse> GetProgressAsync(BoardGameType gameType);
    }
}
