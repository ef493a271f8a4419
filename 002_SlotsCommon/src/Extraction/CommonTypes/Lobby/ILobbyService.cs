/*
 * Lobby-level server calls for user info, games info and app rating, plus two setters for user
 * level and balance that each return a success flag.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.LobbyService;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.Model.UserInfo;

namespace Slots.Common.Lobby
{
    public interface ILobbyService
    {
        /// <summary>
        /// Both optional flags default to true when omitted.
        /// </summary>
        Task<GetUserInfoResponse> GetUserInfoAsync(bool isUpdateBalanceAsync = true);
        Task<GameInfoData> GetGamesInfoAsync(bool sendEvent = true);
        Task RateAppAsync(RateAction action);
        Task<bool> ChangeUserLevelAsync(int newLevel);
        Task<bool> ChangeUserBalanceAsync(long newBalance);
    }
}
