/*
 * Base for API services. It stamps the current session onto each request and sends it through
 * RequestManager. Server errors that arrive as ApiRequestException are translated into typed
 * exceptions such as session lost, client out of date or maintenance. Any error that is not
 * translated is reported to analytics by error-code group and rethrown as
 * ServerUnhandledException. Other failures are logged and rethrown unchanged.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Slots.Common.Analytics;
using Slots.Common.Authentication;
using Slots.Common.Exceptions;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Network.ApiResponses;
using XLog;

namespace Slots.Common.Network
{
    public abstract class ApiServiceBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(ApiServiceBase).Name);

        protected readonly SessionManager _sessionManager;

        protected readonly RequestManager _requestManager;

        protected readonly RequestFactory _requestFactory;

        protected ApiServiceBase(SessionManager sessionManager,
            RequestManager requestManager,
            RequestFactory requestFactory)
        {
            _sessionManager = sessionManager;
            _requestManager = requestManager;
            _requestFactory = requestFactory;
        }

        /// <summary>
        /// Awaits the batched request and returns its result cast to TResult. Exceptions thrown
        /// inside the first catch clause are not caught by the second, so translated exceptions
        /// reach the caller without being logged a second time.
        /// </summary>
        protected async Task<TResult> MakeRequestAsync<TResult>(ApiRequest request, RpcAddress rpcAddress)
        {
            try
            {
                // The session must be attached before queuing, because the request is serialized
                // later when the batch is sent.
                InitRequest(request);

                return await _requestManager.MakeRequestAsync<TResult>(request, rpcAddress);
            }
            catch (ApiRequestException exception)
            {
                Log.Error("Api error encountered @" + rpcAddress, exception);

                Exception newException;
                // A subclass can override WrapException to add or change mappings; when it returns
                // true, the error is not reported to analytics.
                if (WrapException(request, exception, out newException))
                {
                    throw newException;
                }

                // Only errors that have no mapping are reported, and the original code and
                // description are carried into ServiceMessage.
                ReportServerErrorToAnalytics(exception);
                throw new ServerUnhandledException(new ServiceMessage
                {
                    errorCode = exception.ErrorCode,
                    errorDescription = exception.ErrorDescription
                });
            }
            catch (Exception ex)
            {
                Log.Error("Api error encountered @" + rpcAddress, ex);
                throw;
            }
        }


        /// <summary>
        /// Maps an error to a typed exception, first by exact code and then by keywords in the
        /// description. It returns true only when newEx was set.
        /// </summary>
        protected virtual bool WrapException(ApiRequest request, ApiRequestException ex, out Exception newEx)
        {
            switch (ex.ErrorCode)
            {
                case -1103:
                case -1102:
                case -1101:
                case -11:
                case 5005:
                    newEx = new SessionLostException(ex.ErrorCode);
                    break;
                case -55:
                    newEx = new AccountRestoredOnAnotherDeviceException("");
                    break;
                case 1:
                    newEx = new ClientOutOfDateException(false);
                    break;
                case -10:
                    newEx = new ClientOutOfDateException(true);
                    break;
                default:
                    newEx = null;
                    break;
            }

            // The description is checked only when no code matched. For example, code 42 with the
            // description "Invalid session token" uppercases to contain SESSION and becomes
            // SessionLostException(5005). A description containing both words is treated as a
            // session loss, because SESSION is tested first.
            if (ex.ErrorDescription != null && newEx == null)
            {
                var upper = ex.ErrorDescription.ToUpper();
                if (upper.Contains("SESSION"))
                {
                    newEx = new SessionLostException(5005L);
                }
                else if (upper.Contains("MAINTENANCE"))
                {
                    newEx = new MaintenanceModeException("");
                }
            }

            return newEx != null;
        }

        /// <summary>
        /// Overwrites any sessionInfo already on the request with SessionManager's current session.
        /// </summary>
        private void InitRequest(ApiRequest request)
        {
            request.sessionInfo = _sessionManager.Session;
        }

        /// <summary>
        /// Sends the error to the analytics call for its code group. Most groups send "code
        /// (description)", while some send a fixed explanatory text and also a generic
        /// ServerReturnedError.
        /// </summary>
        private void ReportServerErrorToAnalytics(ApiRequestException e, ApiRequest request = null)
        {
            switch (e.ErrorCode)
            {
                case -34:
                case -14:
                case -8:
                case -6:
                case -3:
                    Analytics.Analytics.Instance.AuthenticationApiError(string.Format("{0} ({1})", e.ErrorCode,
                        e.ErrorDescription));
                    break;

                // Code -11 splits on the description: only the SN_AUTHENTICATION_FAILED marker is
                // reported as a cheats error.
                case -11:
                    if (e.ErrorDescription != null &&
                        e.ErrorDescription.Contains("SN_AUTHENTICATION_FAILED"))
                    {
                        Analytics.Analytics.Instance.SlotCheatsApiError(string.Format("{0} ({1})", e.ErrorCode,
                            e.ErrorDescription));
                    }
                    else
                    {
                        Analytics.Analytics.Instance.ServerReturnedError(e.ToString());
                    }
                    break;

                case 12:
                case 8888:
                    Analytics.Analytics.Instance.SlotCheatsApiError(string.Format("{0} ({1})", e.ErrorCode,
                        e.ErrorDescription));
                    break;

                case 1001:
                case 1002:
                case 1003:
                case 1004:
                case 1007:
                case 1009:
                case 1010:
                case 1016:
                    Analytics.Analytics.Instance.CouponsApiError(string.Format("{0} ({1})", e.ErrorCode,
                        e.ErrorDescription));
                    break;

                case 10003:
                    Analytics.Analytics.Instance.ContestsApiError(string.Format("{0} ({1})", e.ErrorCode,
                        e.ErrorDescription));
                    break;

                case 28:
                    Analytics.Analytics.Instance.BonusCheatsApiError(string.Format("{0} (Seems user hacks " +
                                                                                   "or client sends wrong chose)",
                        e.ErrorCode));
                    Analytics.Analytics.Instance.ServerReturnedError(e.ToString());
                    break;
                case 5:
                    Analytics.Analytics.Instance.SlotCheatsApiError(
                        string.Format("{0} (User 'userDbId' doesn't have available" +
                                      " scatter pays game inside 'gameSubTypeId')", e.ErrorCode));
                    Analytics.Analytics.Instance.ServerReturnedError(e.ToString());
                    break;
                case 37:
                    Analytics.Analytics.Instance.BonusCheatsApiError(
                        string.Format("{0} (User 'userDbId' with save" +
                                      " sent wrong choose 'gameSubTypeId')", e.ErrorCode));
                    Analytics.Analytics.Instance.ServerReturnedError(e.ToString());
                    break;

                // Any unlisted code sends a full report with the message, description, stack trace
                // and inner exception message. The inner part is left empty when there is no inner
                // exception.
                default:
                    var inner = string.Empty;
                    if (e.InnerException != null)
                    {
                        inner = e.InnerException.Message;
                    }
                    string ReportMessage = string.Format(
                        "Default Case in ReportServerErrorToAnalytics \n" +
                        "Error:{0}\nDescription:{1}\nStackTrace:{2}\nInnerException:{3}\n",
                        e.Message,
                        e.ErrorDescription,
                        e.StackTrace,
                        inner);
                    // The request is appended as JSON only when a caller passes one, and the
                    // parameter defaults to null.
                    if (request != null)
                    {
                        ReportMessage += string.Format("Request:{0}\n", JsonConvert.SerializeObject(request));
                    }
                    Analytics.Analytics.Instance.ServerReturnedError(ReportMessage);
                    break;
            }
        }
    }
}
