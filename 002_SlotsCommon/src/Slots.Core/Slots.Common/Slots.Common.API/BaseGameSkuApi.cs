/*
 * Fetches base-game bet info and user state through the session-checking conveyor. Each endpoint
 * keeps its last-built address in a field and rebuilds it only when the formatted path changes.
 * User-state replies are wrapped in a BaseGameSkuUserStates before being returned.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.BaseGameSku;
using Slots.Common.API.RequestConveyor;
using Slots.Common.BaseGameSku;
using Slots.Common.Helpers;
using Slots.Common.Network;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class BaseGameSkuApi : ApiBaseWithSessionCheck, IBaseGameSkuApi
	{
		private const string BaseBetUrl = "basegame/public/bet/{0}/{1}";

		private const string UserStateUrl = "basegame/public/user";

		/// <summary>
		/// Cached address for the last settingId/baseBet pair requested.
		/// </summary>
		private RpcAddress _betAddress;

		private RpcAddress _userStateAddress;

		public BaseGameSkuApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.GameService))
		{
		}

		public async Task<BaseGameSkuBetInfo> GetBaseBetAsync(int settingId, double baseBet, CancellationToken token)
		{
			string rpcMethod = string.Format("basegame/public/bet/{0}/{1}", settingId, baseBet);
			// For example, settingId 3 and baseBet 2 give "basegame/public/bet/3/2". Repeating
			// those values reuses the cached address, and any other pair replaces it.
			if (_betAddress?.RpcMethod != rpcMethod)
			{
				_betAddress = CreateAddressGet(rpcMethod);
			}
			return await base.RequestConveyor.MakeRequestAsync<BaseGameSkuBetInfo>(_betAddress, () => new object()).WithCancellation(token);
		}

		public async Task<BaseGameSkuUserStates> GetUserStateAsync(CancellationToken token)
		{
			// Formatting with no arguments returns the constant unchanged. The address is
			// therefore created on the first call and reused afterwards.
			string rpcMethod = string.Format("basegame/public/user", Array.Empty<object>());
			if (_userStateAddress?.RpcMethod != rpcMethod)
			{
				_userStateAddress = CreateAddressGet(rpcMethod);
			}
			// The raw BaseGameSkuUserStateResponse is wrapped, not returned directly.
			return new BaseGameSkuUserStates(await base.RequestConveyor.MakeRequestAsync<BaseGameSkuUserStateResponse>(_userStateAddress, () => new object()).WithCancellation(token));
		}
	}
}
