/*
 * Reads the current user's level and coin balance and sets them for a given user id. The reads use
 * GET addresses built once and unwrap the data field of a ServerResponseWithDataDto. The setters
 * build an "internal/{userId}/..." PATCH address on each call and report the outcome as a bool
 * instead of throwing.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Http;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class UserScoreApi : ApiBaseWithSessionCheck, IUserScoreApi
	{
		/// <summary>
		/// JSON body for the coins setter. eventType keeps its initializer value because
		/// SetUserBalanceAsync sets only coins.
		/// </summary>
		private class BalanceRequest
		{
			public long coins;
			public string eventType = "anynonemptystring";
		}

		/// <summary>
		/// JSON body for the level setter; it carries only the level.
		/// </summary>
		private class LevelRequest
		{
			public int level;
		}

		private readonly RpcAddress _userLevelInfo;
		private readonly RpcAddress _userBalanceInfo;

		public UserScoreApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.UserScore))
		{
			_userLevelInfo = CreateAddressGet("public/level");
			_userBalanceInfo = CreateAddressGet("public/coins");
		}

		public async Task<UserLevelInfoResponse> GetUserLevelInfoAsync()
		{
			var response = await RequestConveyor.MakeRequestAsync<ServerResponseWithDataDto<UserLevelInfoResponse>>(_userLevelInfo,
				() => new { },
				contentType: ContentTypeProvider.UrlEncoded);
			// Only the inner data field is returned to the caller.
			return response.data;
		}

		public async Task<UserBalanceInfoResponse> GetUserBalanceInfoAsync()
		{
			var response = await RequestConveyor.MakeRequestAsync<ServerResponseWithDataDto<UserBalanceInfoResponse>>(_userBalanceInfo,
				() => new { },
				contentType: ContentTypeProvider.UrlEncoded);
			return response.data;
		}

		public async Task<bool> SetUserLevelAsync(long userId, int level)
		{
			try
			{
				// For userId 123 the path becomes "internal/123/level".
				var address = new RpcAddress(ServerCommunicator,
					string.Format("internal/{0}/level", userId),
					RequestPlacement.Data,
					Core.Http.HttpMethod.Patch);

				await RequestConveyor.MakeRequestAsync<object>(address,
					() => new LevelRequest
					{
						level = level
					},
					contentType: ContentTypeProvider.Json);
			}
			catch (Exception)
			{
				// Any exception thrown while building or sending the request gives false. On
				// success the response body is ignored and true is returned.
				return false;
			}
			return true;
		}

		public async Task<bool> SetUserBalanceAsync(long userId, long coins)
		{
			try
			{
				var address = new RpcAddress(ServerCommunicator,
					string.Format("internal/{0}/coins", userId),
					RequestPlacement.Data,
					Core.Http.HttpMethod.Patch);

				await RequestConveyor.MakeRequestAsync<object>(address,
					() => new BalanceRequest
					{
						coins = coins
					},
					contentType: ContentTypeProvider.Json);
			}
			catch (Exception)
			{
				// Handles failure the same way as SetUserLevelAsync, with the path
				// "internal/{userId}/coins".
				return false;
			}
			return true;
		}
	}
}
