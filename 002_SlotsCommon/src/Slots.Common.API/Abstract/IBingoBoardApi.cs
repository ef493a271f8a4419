/*
 * Async contract for a bingo board tied to an album id: reading its config, daubing one card by
 * id, and collecting.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.BingoBoard;

namespace Slots.Common.API.Abstract
{
    public interface IBingoBoardApi
    {
        Task<BingoBoardConfigResponse> GetConfigAsync(int albumId);
        Task<BingoBoardDaubResponse> DaubAsync(int albumId, long cardId);
        Task<BingoBoardCollectResponse> CollectAsync(int albumId);
    }
}
