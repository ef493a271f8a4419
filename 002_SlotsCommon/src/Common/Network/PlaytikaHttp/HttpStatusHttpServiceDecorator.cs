/*
 * Watches for ApiResponseExceptionWithErrorCode from the inner service and, before rethrowing it,
 * turns certain HTTP statuses into events on the event aggregator. Status 401 sends a
 * SessionLostEvent with the error code and the current session token. Status 412 parses the body
 * as a maintenance error and sends MaintenanceModeEvent when its description is
 * "SYSTEM_MAINTENANCE". Status 413 parses the body as a firewall error and sends WafErrorEvent
 * when it has a support id. Other statuses, other exception types and successful responses pass
 * through untouched.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Playtika.Http;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Playtika.Serialization;
using Slots.Common.API.Maintenance;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class HttpStatusHttpServiceDecorator : IHttpService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(HttpStatusHttpServiceDecorator));

        private readonly IHttpService _httpService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDtoFormatter _dtoFormatter;
        private readonly IGameSession _gameSession;

        public HttpStatusHttpServiceDecorator(IHttpService httpService, IEventAggregator eventAggregator, IDtoFormatter dtoFormatter, IGameSession gameSession)
        {
            _httpService = httpService;
            _eventAggregator = eventAggregator;
            _dtoFormatter = dtoFormatter;
            _gameSession = gameSession;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return ProcessString(() => _httpService.GetStringResponseAsync(request, cancellationToken));
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return ProcessContent(() => _httpService.SendRequestAsync(request, cancellationToken));
        }

        private async Task<T> ProcessString<T>(Func<Task<T>> requestAction) where T : HttpResponseWithStringContent
        {
            // Inside the catch this is still null, because the assignment happens only when the
            // await completes. The body therefore comes from e.Response.
            HttpResponseWithStringContent response = null;
            try
            {
                response = await requestAction.Invoke().ConfigureAwait(false);
            }
            catch (ApiResponseExceptionWithErrorCode e)
            {
                // If e.Response is not a string-content response, a null content is passed on.
                ProcessError(e, (response ?? e.Response as HttpResponseWithStringContent)?.Content);
                throw;
            }

            // The cast cannot fail because the value came from requestAction as a T.
            return (T)response;
        }

        private async Task<T> ProcessContent<T>(Func<Task<T>> requestAction) where T : HttpContentResponse
        {
            HttpContentResponse response = null;
            try
            {
                response = await requestAction.Invoke().ConfigureAwait(false);
            }
            catch (ApiResponseExceptionWithErrorCode e)
            {
                // As in ProcessString, response is null here, so only e.Response supplies the
                // body.
                HttpContentResponse errorResponse = response ?? e.Response as HttpContentResponse;
                // A content response's body has to be read asynchronously. It stays null when the
                // error carries no response of that type.
                string content = errorResponse != null ? await errorResponse.ReadContentAsStringAsync() : null;
                ProcessError(e, content);
                throw;
            }

            return (T)response;
        }

        /// <summary>
        /// Only 401, 412 and 413 trigger handling. Every status reaches the rethrow in the caller
        /// either way.
        /// </summary>
        private void ProcessError(ApiResponseExceptionWithErrorCode e, string content)
        {
            switch (e.Response.StatusCode)
            {
                case 401:
                    ProcessNotValidSession(e.ErrorCode, _gameSession.SessionInfo?.sessionToken);
                    break;

                case 412:
                    // The maintenance path reads e.Response as a string response and ignores the
                    // content argument. For a content response the cast gives null, the Content
                    // access throws inside the try, and the failure message is logged.
                    ProcessMaintenance(e.Response as HttpResponseWithStringContent);
                    break;

                case 413:
                    ProcessWebApplicationFirewall(content);
                    break;
            }
        }

        private void ProcessNotValidSession(long code, string sessionToken)
        {
            _eventAggregator.SendMessage(new SessionLostEvent(code, sessionToken, nameof(HttpStatusHttpServiceDecorator)));
        }

        /// <summary>
        /// A parse failure or a null body lands in the catch, which only logs. The caller still
        /// rethrows the original exception.
        /// </summary>
        private void ProcessWebApplicationFirewall(string response)
        {
            try
            {
                WafErrorDto errorDto = _dtoFormatter.Deserialize<WafErrorDto>(response);
                // The event is sent only when the support id is non-empty.
                if (!string.IsNullOrEmpty(errorDto.SupportId))
                {
                    _eventAggregator.SendMessage(new WafErrorEvent(errorDto));
                }
            }
            catch
            {
                Log.Error("Failed to get support id on WebApplicationFirewall error");
            }
        }

        private void ProcessMaintenance<T>(T response) where T : HttpResponseWithStringContent
        {
            try
            {
                var maintenanceErrorDto = _dtoFormatter.Deserialize<MaintenanceErrorDto>(response.Content);

                const string systemMaintenanceClientErrorDescription = "SYSTEM_MAINTENANCE";

                // The match is exact and case-sensitive against the constant.
                if (maintenanceErrorDto.Description == systemMaintenanceClientErrorDescription)
                {
                    Log.Error("Maintenance enabled.");

                    _eventAggregator.SendMessage(new MaintenanceModeEvent());
                }
            }
            catch
            {
                Log.Error("Failed to get maintenance description.");
            }
        }
        
        public void Dispose()
        {
            _httpService.Dispose();
        }
    }
}
