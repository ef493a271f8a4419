/*
 * Async contract that reads level and balance info, and sets a given user's level or balance, with
 * bool results for the setters.
 */
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public interface IUserScoreApi
    {
        Task<Model.UserLevelInfoResponse> GetUserLevelInfoAsync();
        
        Task<Model.UserBalanceInfoResponse> GetUserBalanceInfoAsync();
        
        Task<bool> SetUserLevelAsync(long userId, int level);

        Task<bool> SetUserBalanceAsync(long userId, long balance);
    }
}
