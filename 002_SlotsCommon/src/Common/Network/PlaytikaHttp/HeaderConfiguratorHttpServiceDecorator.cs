/*
 * Decorator that sets the User-Agent header from the provider on each request and then forwards it
 * unchanged to the inner service. It changes the request object in place, so every decorator and
 * handler below it sees the header. It holds a game session for reading a session token when
 * building headers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Playtika.Http;
using Playtika.Http.Extensions;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Slots.Common.Utils.Http;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class HeaderConfiguratorHttpServiceDecorator : IHttpService
    {
        private readonly IHttpService _httpService;
        private readonly IUserAgentProvider _userAgentProvider;
        private readonly IGameSession _gameSession;

        public HeaderConfiguratorHttpServiceDecorator(IHttpService httpService, IUserAgentProvider userAgentProvider, IGameSession gameSession)
        {
            _httpService = httpService;
            _userAgentProvider = userAgentProvider;
            _gameSession = gameSession;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            // Headers are set before forwarding because the inner service is what actually sends
            // the request.
            ConfigureRequest(request);
            return _httpService.GetStringResponseAsync(request, cancellationToken);
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            ConfigureRequest(request);
            return _httpService.SendRequestAsync(request, cancellationToken);
        }

        private void ConfigureRequest(HttpRequest httpRequest)
        {
            AddUserAgent(httpRequest);
        }

        private void AddUserAgent(HttpRequest httpRequest)
        {
            // The return value of WithUserAgent is discarded, so this relies on the extension
            // method changing httpRequest itself.
            httpRequest.WithUserAgent(_userAgentProvider.UserAgent);
        }

        /// <summary>
        /// Adds the sessionToken header only when a non-empty token exists. A null SessionInfo
        /// counts as no token, through the null-conditional access.
        /// </summary>
        private void AddSessionToken(HttpRequest httpRequest)
        {
            if (!String.IsNullOrEmpty(_gameSession.SessionInfo?.sessionToken))
            {
                httpRequest.AddHeader("sessionToken", _gameSession.SessionInfo.sessionToken);
            }
        }

        /// <summary>
        /// Disposing this decorator disposes the wrapped service.
        /// </summary>
        public void Dispose()
        {
            _httpService.Dispose();
        }
    }
}
