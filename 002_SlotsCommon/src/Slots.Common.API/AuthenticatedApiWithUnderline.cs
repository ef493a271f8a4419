/*
 * Variant of the authenticated base for services that expect snake_case user_id and session_id
 * fields. The userDbId is sent in its string form.
 */
using ApiCommunication.API;
using ApiCommunication.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API
{
	public class AuthenticatedApiWithUnderline : AuthenticatedApiBase<AuthenticatedApiWithUnderlineRequest>
	{
		protected AuthenticatedApiWithUnderline(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor, IServerCommunicator serverCommunicator) :
			base(gameSession, requestConveyor, serverCommunicator)
		{
		}

		/// <summary>
		/// Mutates the request in place and returns the same instance, because the base's builder
		/// ignores the return value.
		/// </summary>
		protected override AuthenticatedApiWithUnderlineRequest Authenticate(AuthenticatedApiWithUnderlineRequest request) {
			request.user_id = GameSession.SessionInfo.userDbId.ToString();
			request.session_id = GameSession.SessionInfo.sessionId;
			return request;
		}
	}
}
