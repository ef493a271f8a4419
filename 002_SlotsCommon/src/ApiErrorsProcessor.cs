/*
 * Runs a request through one step of the request conveyor and, when it fails with an
 * ApiResponseException, turns the failure into events on the event aggregator instead of an
 * exception. The HTTP status is checked first: 412 leads to a maintenance check and 413 to a web
 * application firewall check. Otherwise the server error code is matched, for every exception
 * except BadResponseException. The caller then gets the failed response back. Any other exception
 * is logged and rethrown. The DTO and event types published by the step are declared after it.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using XLog;

namespace Slots.Common.API.RequestConveyor
{
    public class HttpStatusRequestConveyorStep : IRequestConveyorStep
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(
            nameof(HttpStatusRequestConveyorStep));

        private readonly IEventAggregator _eventAggregator;
        private readonly IDtoFormatter _dtoFormatter;
        private readonly IGameSession _session;

        public HttpStatusRequestConveyorStep(
            IEventAggregator eventAggregator,
            IDtoFormatter dtoFormatter,
            IGameSession session)
        {
            _eventAggregator = eventAggregator;
            _dtoFormatter = dtoFormatter;
            _session = session;
        }

        public async Task<ApiResponse<T>> Process<T>(
            Func<Task<ApiResponse<T>>> func,
            RequestExecutionParams reqParams)
        {
            // Read before the request is awaited, so a session-lost event reports the token that
            // was current when the request started.
            var sessionToken = _session.SessionInfo?.sessionToken;
            ApiResponse<T> response = null;
            try
            {
                response = await func().ConfigureAwait(false);
                // An ApiResponseException raised here has response already set, so the status
                // checks below can read it; one thrown from func itself leaves response null.
                response.EnsureSuccess();
                return response;
            }
            catch (ApiResponseException e)
            {
                // The status checks run before the error-code checks, and 412 and 413 return at
                // once, so those responses never reach the error-code switch.
                if (response?.HttpResponse.StatusCode != null)
                {
                    switch (response.HttpResponse.StatusCode.Value)
                    {
                        case HttpStatusCode.PreconditionFailed:
                            ProcessMaintenance(response);
                            return response;

                        case HttpStatusCode.RequestEntityTooLarge:
                            ProcessWebApplicationFirewall(response);
                            return response;
                    }
                }

                // BadResponseException gets no error-code handling and falls through to return the
                // response.
                if (e is not BadResponseException)
                {
                    switch (e.ErrorCode)
                    {
                        case 5005: //Session data is empty %"                    
                        case -1106: //Session token is empty
                        case -1101: //Session token
                        case -1102: //Session token is empty or session not
                        case -1103: //Session token is empty
                            // All five session codes share this one handler and produce a single
                            // SessionLostEvent carrying the code that matched.
                            ProcessNotValidSession(e.ErrorCode, sessionToken);
                            break;

                        case -23: //INVALID_REQUEST_ID
                            ProcessWebApplicationFirewall(response);
                            break;
                    }
                }

                // The failure is swallowed. The caller receives the failed response, or null when
                // func threw before returning one.
                return response;
            }
            catch (Exception e)
            {
                // Any other exception type is logged and rethrown with its original stack.
                Log.Error($"Request failed: {e}");
                throw;
            }
        }

        /// <summary>
        /// Publishes the lost session with its error code and token, and names this step as the
        /// source.
        /// </summary>
        private void ProcessNotValidSession(long code, string sessionToken)
        {
            _eventAggregator.SendMessage(new SessionLostEvent(code, sessionToken, nameof(HttpStatusRequestConveyorStep)));
        }

        /// <summary>
        /// Parses the raw HTTP body as a WafErrorDto and publishes it only when SupportId is
        /// non-empty. Any failure while parsing is logged and dropped, so this method never throws
        /// out of the catch block above.
        /// </summary>
        private void ProcessWebApplicationFirewall<T>(ApiResponse<T> response)
        {
            try
            {
                var wafError = _dtoFormatter.Deserialize<WafErrorDto>(response.HttpResponse.GetResult());
                if (!string.IsNullOrEmpty(wafError.SupportId))
                {
                    _eventAggregator.SendMessage(new WafErrorEvent(wafError));
                }
            }
            catch
            {
                Log.Error("Failed to get support id on WebApplicationFirewall error");
            }
        }

        /// <summary>
        /// Publishes MaintenanceModeEvent only when the parsed description equals
        /// SYSTEM_MAINTENANCE exactly; any other body is ignored, and parse failures are logged and
        /// dropped.
        /// </summary>
        private void ProcessMaintenance<T>(ApiResponse<T> response)
        {
            try
            {
                var maintenanceError = _dtoFormatter.Deserialize<API.Maintenance.MaintenanceErrorDto>(response.HttpResponse.GetResult());
                if (maintenanceError.Description == "SYSTEM_MAINTENANCE")
                {
                    Log.Error("Maintenance enabled.");
                    _eventAggregator.SendMessage(new API.Maintenance.MaintenanceModeEvent());
                }
            }
            catch
            {
                Log.Error("Failed to get maintenance description.");
            }
        }
    }

    /// <summary>
    /// Body of a firewall rejection, deserialized in ProcessWebApplicationFirewall; SupportId
    /// decides whether an event is sent.
    /// </summary>
    public class WafErrorDto : Model.ClientApiServerErrorResponseDto
    {
        public string SupportId { get; set; }
        public string Error_Desc { get; set; }
    }

    /// <summary>
    /// Published by HttpStatusRequestConveyorStep when a firewall body carries a support id.
    /// </summary>
    public class WafErrorEvent
    {
        public WafErrorDto WafResponse { get; }

        public WafErrorEvent(WafErrorDto wafResponse)
        {
            WafResponse = wafResponse;
        }
    }

    /// <summary>
    /// StatusCode holds the server error code that matched, not an HTTP status.
    /// </summary>
    public class SessionLostEvent
    {
        public long StatusCode { get; }
        public string SessionToken { get; }
        public string Source { get; }

        public SessionLostEvent(long statusCode, string sessionToken, string source)
        {
            StatusCode = statusCode;
            SessionToken = sessionToken;
            Source = source;
        }
    }

    /// <summary>
    /// Carries only the session token.
    /// </summary>
    public class SessionNotValidEvent
    {
        public string SessionToken { get; }

        public SessionNotValidEvent(string sessionToken)
        {
            SessionToken = sessionToken;
        }
    }
}
