/*
 * Wraps IRequestConveyor so that each request failure is reported to the client-server error event
 * stream and recorded in the exception's Data before it propagates. Both entry points use the same
 * execution parameters. Failures are sorted by exception type into other events, server faults or
 * reconnection events, and connection-type failures are reported only while the network monitor
 * says it is connected. MakeRequestWithWrapExceptionAsync also uses the conveyor's safe call,
 * copies the error code onto BaseResponse results, and converts ApiResponseException into a
 * wrapped exception type that keeps the recorded Data.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Exceptions;
using Slots.Common.Network;
using Slots.Common.Network.ApiResponses;
using Slots.Common.Utils;
using XLog;
using RequestExecutionParams = ApiCommunication.API.Infra.Conveyor.RequestExecutionParams;

namespace Slots.Common.API.RequestConveyor
{
    public class RequestConveyorWithAnalytics : IRequestConveyorWithAnalytics
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RequestConveyorWithAnalytics));

        /// <summary>
        /// Passed to MakeRequestSafe in WrapTask as its allowed error codes.
        /// </summary>
        private static readonly long[] AllowedErrorCodes =
        {
            1L,
            (long)UserServiceGuardsErrors.UnauthorizedRequest,
            (long)UserServiceGuardsErrors.ClientIpVerificationFailed,
            (long)UserServiceGuardsErrors.RequestSignVerificationFailed
        };

        private readonly IRequestConveyor _requestConveyor;
        private readonly IClientServerErrorEventStream _eventStream;
        private readonly Core.Network.INetworkStatusMonitor _networkMonitor;
        private readonly Func<IPauseResumeController> _pauseResumeControllerFunc;

        private IPauseResumeController _pauseResumeController;
        /// <summary>
        /// Created from the factory on first access in GetAdditionalData and then cached, so the
        /// controller is not needed when this class is constructed.
        /// </summary>
        private IPauseResumeController PauseResumeController =>
            _pauseResumeController ?? (_pauseResumeController = _pauseResumeControllerFunc.Invoke());

        /// <summary>
        /// One shared instance used by both MakeRequestAsync and WrapTask.
        /// </summary>
        private readonly RequestExecutionParams _requestRetryAndIgnoreSessionRestore =
            new RequestExecutionParams(true, true);

        public RequestConveyorWithAnalytics(
            IRequestConveyor requestConveyor,
            IClientServerErrorEventStream eventStream,
            Core.Network.INetworkStatusMonitor networkMonitor,
            Func<IPauseResumeController> pauseResumeController)
        {
            _requestConveyor = requestConveyor;
            _eventStream = eventStream;
            _networkMonitor = networkMonitor;
            _pauseResumeControllerFunc = pauseResumeController;
        }

        public Task<T> MakeRequestAsync<T>(
            RpcAddress rpcAddress,
            Func<object> requestDtoFactory,
            Func<object, string> createQuery = null,
            string mediaType = "application/x-www-form-urlencoded")
            where T : class
        {
            // The request starts here, synchronously, and the running task is handed to the
            // handler.
            var request = _requestConveyor.MakeRequest<T>(
                rpcAddress,
                requestDtoFactory,
                _requestRetryAndIgnoreSessionRestore,
                createQuery,
                mediaType);

            return HandleRequestExceptionsAsync(request, rpcAddress, requestDtoFactory);
        }

        /// <summary>
        /// Awaits the request, reports the failure, then rethrows the same exception.
        /// BadResponseException is matched before ApiResponseException, so it goes to
        /// OtherEventTracking with error code 0 and only while connected. ApiResponseException goes
        /// to ServerFaultsTracking with its error code, whatever the connection state.
        /// </summary>
        private async Task<T> HandleRequestExceptionsAsync<T>(
            Task<T> requestWrapperTask,
            RpcAddress rpcAddress,
            Func<object> requestDtoFactory)
            where T : class
        {
            try
            {
                return await requestWrapperTask.ConfigureAwait(false);
            }
            catch (BadResponseException e)
            {
                LogRequestExceptionByConnectionStatus(e, rpcAddress, requestDtoFactory, _eventStream.OtherEventTracking);
                throw;
            }
            catch (ApiResponseException e)
            {
                LogRequestExceptions(e, rpcAddress, requestDtoFactory, _eventStream.ServerFaultsTracking, e.ErrorCode);
                throw;
            }
            catch (Core.NoResponseException e) when (e.InnerException is not OperationCanceledException)
            {
                LogRequestExceptionByConnectionStatus(e, rpcAddress, requestDtoFactory, _eventStream.ReconnectionTracking);
                throw;
            }
        }

        /// <summary>
        /// Sends one event and writes the same four values into e.Data under RequestAnalyticsKeys.
        /// Requests to the EventStream server are skipped, so their failures are never reported to
        /// the event stream. GetAdditionalData runs twice, so the DTO factory is invoked twice for
        /// each reported failure.
        /// </summary>
        private void LogRequestExceptions(Exception e, RpcAddress rpcAddress, Func<object> requestDtoFactory, Action<string, string, string, long> eventStreamLogFunction, long errorCode = 0)
        {
            if (rpcAddress.ServerCommunicator.Name == ServerType.EventStream.ToString())
            {
                return;
            }
            
            eventStreamLogFunction(
                $"{e.GetType().Name}: {e.Message}",
                rpcAddress.ToString(),
                GetAdditionalData(requestDtoFactory),
                errorCode);

            e.Data.Add(RequestAnalyticsKeys.TypeInfo, $"{e.GetType().Name}: {e.Message}");
            e.Data.Add(RequestAnalyticsKeys.RpcAddress, rpcAddress.ToString());
            e.Data.Add(RequestAnalyticsKeys.AdditionalData, GetAdditionalData(requestDtoFactory));
            e.Data.Add(RequestAnalyticsKeys.ErrorCode, errorCode);
        }

        private void LogRequestExceptionByConnectionStatus(Exception e, RpcAddress rpcAddress, Func<object> requestDtoFactory, Action<string, string, string, long> eventStreamLogFunction, long errorCode = 0)
        {
            // Failures while offline are not reported at all, and e.Data stays untouched.
            if (!_networkMonitor.Status.IsConnected)
            {
                return;
            }

            LogRequestExceptions(e, rpcAddress, requestDtoFactory, eventStreamLogFunction, errorCode);
        }

        /// <summary>
        /// Builds free text from the time since the last game reload and the JSON-serialized
        /// request DTO, each followed by a newline. For example, a reload 90 seconds ago gives
        /// TimeFromResume:00:01:30 plus fractional seconds. If reading either value throws, the
        /// error text is appended instead, so reporting never throws from here.
        /// </summary>
        private string GetAdditionalData(Func<object> requestDtoFactory)
        {
            var additionalData = string.Empty;
            try
            {
                // DateTime.MinValue is treated as no reload yet, and the time part is omitted.
                if (PauseResumeController.LastTimeGameReloaded!= DateTime.MinValue)
                {
                    additionalData += $"TimeFromResume:{DateTime.Now - PauseResumeController.LastTimeGameReloaded} {Environment.NewLine}";
                }

                // A null factory leaves out the request part.
                if (requestDtoFactory != null)
                {
                    additionalData += $"Request:{JsonConvert.SerializeObject(requestDtoFactory())} {Environment.NewLine}";
                }
            }
            catch (Exception ex)
            {
                additionalData += $"Error while getting additional data: {ex}";
            }

            return additionalData;
        }

        public async Task<T> MakeRequestWithWrapExceptionAsync<T>(
            RpcAddress rpcAddress,
            Func<object> requestDtoFactory,
            Func<object, string> createQuery = null,
            string mediaType = "application/x-www-form-urlencoded")
            where T : class
        {
            try
            {
                // The task is passed through HandleRequestExceptionsAsync first, so the failure is
                // reported before the exception is converted below.
                var response = WrapTask<T>(rpcAddress, requestDtoFactory, createQuery, mediaType);
                return await HandleRequestExceptionsAsync(response, rpcAddress, requestDtoFactory).ConfigureAwait(false);
            }
            catch (ApiResponseException e)
            {
                Log.Error($"Api error encountered @{rpcAddress}", e);
                // A code that ApiExceptionWrapper recognizes becomes its mapped exception; any
                // other code becomes a ServerUnhandledException carrying the code. In both cases
                // the Data entries are copied across, so the report values travel with the new
                // exception.
                if (ApiExceptionWrapper.TryWrapException(e.ErrorCode, out Exception newEx))
                {
                    CopyDataInException(e, newEx);
                    throw newEx;
                }

                var ex = new ServerUnhandledException(new ServiceMessage { errorCode = e.ErrorCode });
                CopyDataInException(e, ex);
                throw ex;
            }
            catch (Exception e)
            {
                // Every other exception is logged and rethrown unchanged.
                Log.Error($"Api error encountered @{rpcAddress}", e);
                throw;
            }
        }

        /// <summary>
        /// The safe call returns data together with an error code; the code is stamped onto the
        /// data when the data is a BaseResponse, and the data is returned.
        /// </summary>
        private async Task<T> WrapTask<T>(
            RpcAddress rpcAddress,
            Func<object> requestDtoFactory,
            Func<object, string> createQuery,
            string mediaType)
            where T : class
        {
            var dataUniformResponse = await _requestConveyor.MakeRequestSafe<T>(
                rpcAddress,
                requestDtoFactory,
                _requestRetryAndIgnoreSessionRestore,
                createQuery,
                mediaType,
                AllowedErrorCodes).ConfigureAwait(false);
            TrySetErrorCode(dataUniformResponse.Data, dataUniformResponse.ErrorCode);
            return dataUniformResponse.Data;
        }

        /// <summary>
        /// Copies every Data entry onto the replacement exception.
        /// </summary>
        private void CopyDataInException(Exception originalExcepion, Exception newExcepion)
        {
            foreach (var key in originalExcepion.Data.Keys)
            {
                newExcepion.Data.Add(key, originalExcepion.Data[key]);
            }
        }

        private static void TrySetErrorCode(object result, long errorCode)
        {
            // Only BaseResponse results receive the code; a null or any other result is left as it
            // is.
            if (result is Model.UserService.BaseResponse baseResponse)
            {
                baseResponse.errorCode = errorCode;
            }
        }
    }
}
