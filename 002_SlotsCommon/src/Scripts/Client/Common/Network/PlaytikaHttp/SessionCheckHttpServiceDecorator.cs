/*
 * Stops a request before it is sent when the session validation controller reports the session
 * invalid and the request carries a session token header, named "SessionToken" or "Session_Token"
 * in any case. Such a request is logged at Error level and fails with RequestAbortedException
 * carrying the controller's session error code. Every other request, including one without a token
 * header while the session is invalid, goes to the inner service unchanged.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ClientLibraries.Common.Logger;
using Playtika.Http;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Slots.Common.Exceptions;
using Slots.Common.Session;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class SessionCheckHttpServiceDecorator : IHttpService
    {
        private readonly IHttpService _httpService;
        private readonly ISessionValidationController _sessionValidationController;
        private readonly ILogger _logger;

        public SessionCheckHttpServiceDecorator(IHttpService httpService, ISessionValidationController sessionValidationController, ILogger logger)
        {
            _httpService = httpService;
            _sessionValidationController = sessionValidationController;
            _logger = logger;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return Process(() => _httpService.GetStringResponseAsync(request, cancellationToken), request);
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return Process(() => _httpService.SendRequestAsync(request, cancellationToken), request);
        }

        /// <summary>
        /// Process is not async, so the abort exception is thrown synchronously from
        /// GetStringResponseAsync or SendRequestAsync rather than returned as a faulted task.
        /// </summary>
        private Task<T> Process<T>(Func<Task<T>> requestAction, HttpRequest request)
        {
            // The session state is checked first, so when the session is valid the headers are
            // never scanned.
            if (_sessionValidationController.IsSessionValid is false && CheckSessionToken(request))
            {
                string message = "Client prevention of sending request with expired session. Endpoint: "+request.Url;
                _logger.Log(LogLevel.Error, message);
                throw new RequestAbortedException(_sessionValidationController.SessionErrorCode, message);
            }
            return requestAction.Invoke();
        }

        private bool CheckSessionToken(HttpRequest request)
        {
            // Both sides are lowercased, so "sessiontoken" and "SESSIONTOKEN" match. The second
            // check covers the underscore spelling.
            if (request.Headers.Any(h => h.Key.ToLowerInvariant() == "SessionToken".ToLowerInvariant()))
            {
                return true;
            }
            else
            {
                return request.Headers.Any(h => h.Key.ToLowerInvariant() == "Session_Token".ToLowerInvariant());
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
