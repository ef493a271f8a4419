/*
 * Async contract for a blast board game with a long id: reading its info and picking the item at a
 * position.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.BlastBoard;

namespace Slots.Common.API.Abstract
{
    public interface IBlastBoardApi
    {
        Task<BlastBoardInfoResponse> GetInfoAsync(long blastGameId);

        Task<BlastBoardPickResponse> PickItemAsync(long blastGameId, int itemPosition);
    }
}
