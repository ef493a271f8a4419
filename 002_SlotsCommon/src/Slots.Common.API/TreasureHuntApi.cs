/*
 * Reads and advances a treasure-hunt game by id through the session-checking conveyor. Each
 * address is built per call under the "public/game/" prefix, and each request has an empty body.
 */
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.TreasureHunt;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class TreasureHuntApi : ApiBaseWithSessionCheck, ITreasureHuntApi
	{
		private const string BaseUrl = "public/game/";

		public TreasureHuntApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.Trail)) {}

		public Task<GameInfoResponse> GetGameInfoAsync(long gameId)
		{
			// For gameId 5 the path becomes "public/game/5/info/", trailing slash included.
			return RequestConveyor.MakeRequestAsync<GameInfoResponse>(CreateAddressGet(BaseUrl + $"{gameId}/info/"),
				() => new { }, contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<GameMoveResponse> GameMoveAsync(long gameId)
		{
			// Uses the same path scheme as the info call but sends a POST to "move/".
			return RequestConveyor.MakeRequestAsync<GameMoveResponse>(CreateAddressPost(BaseUrl + $"{gameId}/move/"),
				() => new { }, contentType: ContentTypeProvider.UrlEncoded);
		}
    }
}
