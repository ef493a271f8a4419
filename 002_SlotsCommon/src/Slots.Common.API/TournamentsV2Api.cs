/*
 * Reads tournament run leaderboards and score-trigger configuration through the session-checking
 * conveyor. Each method rebuilds its GET address on every call and stores it in an instance field
 * before sending, so each call replaces the address left by the one before. Paging values are
 * turned into strings, and the request objects are serialized to JSON.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Tournaments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Newtonsoft.Json;

namespace Slots.Common.API
{
	public class TournamentsV2Api : ApiBaseWithSessionCheck, ITournamentsV2Api
	{
		private RpcAddress _playersWithRewards;
		private RpcAddress _scoreConfiguration;

		public TournamentsV2Api(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.TournamentsV2)) { }

	    public Task<TournamentsPlayersWithRewardsResponse> GetBoardWindowPlayers(string runId, int offset, int limit)
	    {
	        // The run id goes into the path, e.g. runId "abc" gives "runs/abc/board/players".
	        _playersWithRewards = CreateAddressGet($"runs/{runId}/board/players");

	        return
	            RequestConveyor.MakeRequestAsync<TournamentsPlayersWithRewardsResponse>(
	                _playersWithRewards,
	                () => new TournamentsBoardPlayersRequest
	                {
                        offset = offset.ToString(),
	                    limit = limit.ToString()
	                },
	                JsonConvert.SerializeObject,
	                ContentTypeProvider.Json);
	    }

	    public Task<TournamentsPlayersWithRewardsResponse> GetPlayersWithRewards(string runId, int offset, int limit)
	    {
	        // Has the same shape as GetBoardWindowPlayers but targets the players-with-rewards
	        // path and uses its own request type.
	        _playersWithRewards = CreateAddressGet($"runs/{runId}/board/players-with-rewards");

	        return
	            RequestConveyor.MakeRequestAsync<TournamentsPlayersWithRewardsResponse>(
	                _playersWithRewards,
	                () => new TournamentsPlayersWithRewardsRequest
	                {
	                    offset = offset.ToString(),
	                    limit = limit.ToString()
	                },
	                JsonConvert.SerializeObject,
	                ContentTypeProvider.Json);
	    }

	    public Task<TournamentsTriggerScoreResponse> GetScoreConfiguration(string runIds)
	    {
	        // The path is fixed. The runIds string is passed through unchanged in the body, so any
	        // joining of several ids is left to the caller.
	        _scoreConfiguration = CreateAddressGet($"runs/events/scores");

	        return
	            RequestConveyor.MakeRequestAsync<TournamentsTriggerScoreResponse>(
	                _scoreConfiguration,
	                () => new TournamentsScoreConfiguartionRequest
	                {
	                    runIds = runIds
	                },
	                JsonConvert.SerializeObject,
	                ContentTypeProvider.Json);
	    }
	}
}
