/*
 * Calls the ScfCheats server to list cheat types, list cheats of a type and subtype, and apply a
 * cheat. Each request builds a fresh RpcAddress carrying session-user_id and session-session_id
 * headers taken from the game session at call time. Each address is marked
 * WithExpectNonSuccessStatusCode. GET requests put their data in the query. The apply POST puts
 * its data in the body as JSON.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class ScfCheatApi : ApiBaseWithSessionCheck, IScfCheatApi
	{
		private readonly IGameSession _gameSession;
		private const string UserIdHeader = "session-user_id";
		private const string SessionIdHeader = "session-session_id";

		private const string TypesAddress = "types";
		private const string CheatsAddress = "cheats";
		private const string ApplyAddress = "apply";

		public ScfCheatApi(IRequestConveyorWithSessionCheck requestConveyor, IGameSession gameSession)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.ScfCheats))
		{
			_gameSession = gameSession;
		}

		/// <summary>
		/// Headers are read when the address is built, so a session change between calls is picked
		/// up by the next request.
		/// </summary>
		private RpcAddress CreatePostAddress(string rpcMethod)
		{
			return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.Body, Core.Http.HttpMethod.Post, CreateHeaders())
				.WithExpectNonSuccessStatusCode();
		}

		private RpcAddress CreateGetAddress(string rpcMethod)
		{
			return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.Query, Core.Http.HttpMethod.Get, CreateHeaders())
				.WithExpectNonSuccessStatusCode();
		}

		public async Task<IList<string>> GetCheatTypesAsync()
		{
			return await RequestConveyor
				.MakeRequestAsync<IList<string>>(CreateGetAddress(TypesAddress), () => new object(),
					contentType: ContentTypeProvider.UrlEncoded);
		}

		/// <summary>
		/// A null reply becomes an empty list, so this method never returns null, unlike
		/// GetCheatTypesAsync.
		/// </summary>
		public async Task<IList<ScfCheatItem>> GetCheatsAsync(string cheatType, string cheatSubType)
		{
			return await RequestConveyor
				.MakeRequestAsync<List<ScfCheatItem>>(CreateGetAddress(CheatsAddress),
					() => new ScfCheatRequest {cheatType = cheatType, cheatSubType = cheatSubType},
					contentType: ContentTypeProvider.UrlEncoded) ?? new List<ScfCheatItem>();
		}

		public async Task<bool> ApplyCheatAsync(ScfCheatApplyItem cheatData)
		{
			var rpcAddress = CreatePostAddress(ApplyAddress);

			try
			{
				// cheatData is serialized with JsonConvert.SerializeObject and sent as JSON,
				// unlike the URL-encoded requests elsewhere; the JObject reply is discarded.
				await RequestConveyor.MakeRequestAsync<JObject>(rpcAddress, () => cheatData, createQuery: JsonConvert.SerializeObject,
					contentType: ContentTypeProvider.Json);
			}
			catch (BadResponseException)
			{
				// A BadResponseException is caught and the method still returns true; any other
				// exception propagates to the caller.
				return true;
			}

			return true;
		}

		/// <summary>
		/// userDbId is sent as its ToString() text and sessionId as stored on SessionInfo.
		/// </summary>
		private Dictionary<string, string> CreateHeaders()
		{
			return new Dictionary<string, string>
			{
				{UserIdHeader, _gameSession.SessionInfo.userDbId.ToString()},
				{SessionIdHeader, _gameSession.SessionInfo.sessionId},
			};
		}
	}
}
