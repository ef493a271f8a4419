/*
 * Marked obsolete, this authenticator stamps the current session's user id and session id onto
 * each old-style request passed to Authenticate.
 */
using System;
using ApiCommunication.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;

namespace Slots.Common.API
{
    [ObsoleteAttribute("Use AuthenticatedApi instead")]
    public class AuthenticatedApiOld : AuthenticatedApiBase<AuthenticatedRequestOld>
    {
        protected AuthenticatedApiOld(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor, IServerCommunicator serverCommunicator)
            : base(gameSession, requestConveyor, serverCommunicator)
        {
        }

        protected override AuthenticatedRequestOld Authenticate(AuthenticatedRequestOld request)
        {
            // userDbId is converted to text. The same request instance is mutated and returned, so
            // the caller's own object carries the change.
            request.user_id = GameSession.SessionInfo.userDbId.ToString();
            request.session_id = GameSession.SessionInfo.sessionId;

            return request;
        }
    }
}
