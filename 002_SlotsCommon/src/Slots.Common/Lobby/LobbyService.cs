/*
 * Fronts the backend APIs for user info, games info, level, balance and app rating. It publishes
 * an event when user info or games info has loaded. Both fetches go through overridable internal
 * methods, and LobbyServiceWithCache uses this to cache games info. Level and balance changes are
 * sent as deltas against the current session values, and an AppException from those calls becomes
 * a false result. A games response with no usable sub-games raises NoResponseException.
 */
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Events;
using Slots.Common.API;
using Slots.Common.API.Model.LobbyService;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.Events;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.Lobby;
using XLog;

namespace Slots.Common.Lobby
{
    public class LobbyService : ILobbyService
    {
        private readonly IEventPublisher _eventAggregator;
        private readonly IUserInfoApi _userInfoApi;
        private readonly ILobbyServiceApi _lobbyServiceApi;
        private readonly IGameSession _gameSession;
        private readonly IEventStream _eventStream;

        public LobbyService(
            IEventPublisher eventAggregator,
            IUserInfoApi userInfoApi,
            ILobbyServiceApi lobbyServiceApi,
            IGameSession gameSession,
            IEventStream eventStream)
        {
            _eventAggregator = eventAggregator;
            _userInfoApi = userInfoApi;
            _lobbyServiceApi = lobbyServiceApi;
            _gameSession = gameSession;
            _eventStream = eventStream;
        }

        /// <summary>
        /// The flag chooses how the loaded event is published, either through the asynchronous send
        /// or the direct send. It is also passed to the internal fetch, which ignores it in this
        /// class.
        /// </summary>
        public async Task<GetUserInfoResponse> GetUserInfoAsync(bool isUpdateBalanceAsync = true)
        {
            var response = await GetUserInfoInternalAsync(isUpdateBalanceAsync);

            var userInfoLoadedEvent = new UserInfoLoadedEvent(response);
            if (isUpdateBalanceAsync)
            {
                // The asynchronous send is not awaited, so this method returns without waiting for
                // subscribers.
                _eventAggregator.SendMessageAsync(userInfoLoadedEvent);
            }
            else
            {
                _eventAggregator.SendMessage(userInfoLoadedEvent);
            }

            return response;
        }

        public virtual Task<GetUserInfoResponse> GetUserInfoInternalAsync(bool isUpdateBalanceAsync = true)
        {
            return _userInfoApi.GetUserInfoAsync();
        }
        
        public async Task<GameInfoData> GetGamesInfoAsync(bool sendEvent = true)
        {
            // The tracking record is written before the fetch and records whether the loaded event
            // will be sent, so it is written even when sendEvent is false.
            _eventStream.Write(EsEventsInternal.MachineTracking("LobbyServiceGamesInfo", $"Need to send event - {sendEvent}"));
            var response = await GetGamesInfoInternalAsync();
            if (sendEvent)
            {
                _eventAggregator.SendMessage(new GamesInfoLoadedEvent(response, true));
            }

            return response;
        }

        public async Task<bool> ChangeUserLevelAsync(int newLevel)
        {
            try
            {
                // Sends the difference from the session level. For example, current level 10 and
                // newLevel 12 sends 2, and a lower newLevel sends a negative value.
                await _lobbyServiceApi.ChangeUserLevelAsync(newLevel - _gameSession.CurrentLevel);
                return true;
            }
            catch (AppException)
            {
                return false;
            }
        }

        public async Task<bool> ChangeUserBalanceAsync(long newBalance)
        {
            try
            {
                // Sends the difference from the session coins. For example, 1000 current coins and
                // newBalance 750 sends -250.
                await _lobbyServiceApi.ChangeUserBalanceAsync(newBalance - _gameSession.CurrentCoins);
                return true;
            }
            catch (AppException)
            {
                return false;
            }
        }

        protected virtual async Task<GameInfoData> GetGamesInfoInternalAsync()
        {
            // ConfigureAwait(false) lets the rest of this method run off the caller's
            // synchronization context.
            var response = await _lobbyServiceApi.GetGamesInfoAsync().ConfigureAwait(false);

            // The response is accepted only when games is non-null and non-empty, and the first
            // game has at least one sub-game.
            if (response.games == null || !response.games.Any() || response.games[0].subGames.Any() == false)
            {
                var message = string.Empty;
                // Builds the sub-game count for the error text. When games is null, the comparison
                // is null != 0, which is true, so the message becomes null. An empty list leaves
                // the message empty, and an empty first game yields "0".
                if (response.games?.Count != 0)
                {
                    message = response.games?[0].subGames.Count.ToString();
                }
                
                throw new NoResponseException($"games.Count == {response.games?.Count}, games[0].subGames.Count: {message}");
            }

            // Only the first game's sub-games are used, alongside the full response.
            var result = new GameInfoData(response.games[0].subGames, response);

            return result;
        }

        public Task RateAppAsync(RateAction action)
        {
            return _lobbyServiceApi.RateAppAsync(action);
        }
    }
}
