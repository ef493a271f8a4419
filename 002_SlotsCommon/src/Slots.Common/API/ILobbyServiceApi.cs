using System.Threading.Tasks;
using Slots.Common.API.Model.LobbyService;
using Slots.Common.API.Model.LobbyService.Games;

namespace Slots.Common.API
{
    /// <summary>
    /// Provides access to lobby server endpoints
    /// </summary>
    public interface ILobbyServiceApi
    {
        /// <summary>
        /// Receives all supported games with its state for current user
        /// </summary>
        /// <returns><see cref="GetGamesInfoResponse"/></returns>
        Task<GetGamesInfoResponse> GetGamesInfoAsync();
        /// <summary>
        /// Changes user rate app status
        /// </summary>
        /// <param name="action"> New user rate app status. </param>
        /// <returns> Task. </returns>
        Task RateAppAsync(RateAction action);
        Task ChangeUserLevelAsync(int delta);
        Task ChangeUserBalanceAsync(long delta);
    }
}
