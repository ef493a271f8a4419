/*
 * Adds session authentication headers on top of the base client setup. Configure first runs the
 * inherited configuration, then reads the current session from the injected IGameSession. It
 * attaches either a session token or a user id plus session id pair.
 */
using System.Net.Http;
using ApiCommunication.API.Infra;
using ApiCommunication.Network;
using Slots.Common.Authentication.Model;

namespace Slots.Common.Utils.Http
{
    public class AuthenticatedLantavexHttpClientConfigurator : LantavexHttpClientConfigurator
    {
        private readonly IGameSession _gameSessionFunc;
        
        public AuthenticatedLantavexHttpClientConfigurator(IUserAgentProvider userAgentProvider, IGameSession gameSessionFunc) : base(userAgentProvider)
        {
            _gameSessionFunc = gameSessionFunc;
        }

        public override void Configure(HttpClient client, RpcAddress rpcAddress)
        {
            base.Configure(client, rpcAddress);

            // SessionInfo is read on every Configure call, so a client gets the session that
            // exists at the moment it is configured. With no session, no auth headers are added at
            // all.
            ApiSessionInfo sessionInfo = _gameSessionFunc.SessionInfo;
            if (sessionInfo != null)
            {
                // A non-empty token takes precedence, and the user id and session id headers are
                // then omitted.
                if (!string.IsNullOrEmpty(sessionInfo.sessionToken))
                {
                    client.DefaultRequestHeaders.Add("session_token", sessionInfo.sessionToken);
                }
                else
                {
                    client.DefaultRequestHeaders.Add("user_id", sessionInfo.userDbId.ToString());
                    client.DefaultRequestHeaders.Add("session_id", sessionInfo.sessionId);
                }
            }
        }
    }
}
