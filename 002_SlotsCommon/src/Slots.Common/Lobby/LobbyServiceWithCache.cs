/*
 * Subclass of LobbyService that routes the games-info fetch through a ResponseWithCache built with
 * 5. All other behaviour is inherited.
 */
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.Analytics.EventStreaming;

namespace Slots.Common.Lobby
{
	public class LobbyServiceWithCache : LobbyService
	{
		private readonly ResponseWithCache<GameInfoData> _getGamesInfoResponse;

		public LobbyServiceWithCache(
			IEventPublisher eventAggregator, 
			IUserInfoApi userInfoApi, 
			ILobbyServiceApi lobbyServiceApi, 
			IGameSession gameSession, 
			IEventStream eventStream)
					: base(eventAggregator, userInfoApi, lobbyServiceApi, gameSession, eventStream)
		{
			_getGamesInfoResponse = new ResponseWithCache<GameInfoData>(5);
		}

		protected override Task<GameInfoData> GetGamesInfoInternalAsync()
		{
			// The base fetch is passed as a delegate, so the cache decides when the server is
			// actually called.
			return _getGamesInfoResponse.GetValue(base.GetGamesInfoInternalAsync);
		}
	}
}
