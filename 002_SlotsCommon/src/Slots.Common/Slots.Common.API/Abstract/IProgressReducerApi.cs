/*
 * Extends IBoardGameApi with per-board calls returning the hit point configuration list and the
 * board's current goal.
 */
using Slots.Common.API.Model.BoardGame;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IProgressReducerApi : IBoardGameApi
    {
        Task<IList<HitPointData>> GetHitPointConfigurationAsync(int boardId);
        Task<BoardGameGoalResponse> GetGoalAsync(int boardId);
    }
}
