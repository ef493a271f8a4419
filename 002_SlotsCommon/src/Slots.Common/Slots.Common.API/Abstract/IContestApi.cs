/*
 * Declares asynchronous contest calls: global settings, the contests for a user level and game
 * type, one contest's details with a high-score limit, the user's winnings history, and a token
 * string for a user id.
 */
using Slots.Common.API.Model.Contests;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IContestApi
    {
        Task<ContestsSettingsResponse> GetContestSettingsAsync();
        Task<IEnumerable<ContestUserListResponse>> GetContestsAsync(int userLevel, int gameTypeId);
        Task<ContestInfoResponse> GetContestsInfoAsync(long gameSubTypeId, int contestInstanceId, int userLevel, int highScoresLimit);
        Task<WinningHistoryResponse> GetWinningsAsync();
        Task<string> GetContactTokenAsync(long userId);
    }
}
