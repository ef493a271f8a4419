/*
 * Fills the camelCase userId and sessionId fields of requests from the current session. It also
 * offers a way to put the same two values into an address's query string, for endpoints that send
 * a JSON body.
 */
using System;
using ApiCommunication.API;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Slots.Common.API.Model;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API
{
	public abstract class AuthenticatedApi : AuthenticatedApiBase<AuthenticatedRequest>
	{
		protected AuthenticatedApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor, IServerCommunicator serverCommunicator) : base(gameSession, requestConveyor, serverCommunicator) {
		}

		protected override AuthenticatedRequest Authenticate(AuthenticatedRequest request) {
			request.userId = GameSession.SessionInfo.userDbId.ToString();
			request.sessionId = GameSession.SessionInfo.sessionId;
			return request;
		}

		// ugly hack to alter rpc addresses with user query
		protected void AuthenticateAddress(string path, ref RpcAddress address, Func<string, RpcAddress> addressFactory) {
			// Example: path "transaction", userDbId 42 and sessionId "abc" give
			// "transaction?userId=42&sessionId=abc". When the cached address is null, the
			// null-conditional yields null, which never equals this string, so a new address is
			// built.
			string urlWithParams = $"{path}?userId={GameSession.SessionInfo.userDbId}&sessionId={GameSession.SessionInfo.sessionId}";
			if(address?.RpcMethod != urlWithParams)
				address = addressFactory(urlWithParams);
		}
	}
}
