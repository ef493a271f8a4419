/*
 * Wraps another IHttpService and forwards every request unchanged. When the inner call fails with
 * one of three exception kinds, it reports the failure through one of the error event stream's
 * tracking callbacks, copies the same details into the exception's Data dictionary, and rethrows.
 * Errors that carry a server error code are always reported. Connection failures that do not wrap
 * a cancellation, and bad responses, are reported only while the network monitor says the device
 * is connected. The extra data text holds the decoded request body and the time since the last
 * game reload.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Core.Network;
using Newtonsoft.Json;
using Playtika.Http;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Utils;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class EsLoggingHttpServiceDecorator : IHttpService
    {
        private readonly IClientServerErrorEventStream     _clientServerErrorEventStream;
        private readonly IHttpService                      _httpService;
        private readonly INetworkStatusMonitor             _networkStatusMonitor;
        /// <summary>
        /// Held as a factory and invoked each time extra data is built, so the controller is
        /// resolved when a failure is logged, not when this decorator is constructed.
        /// </summary>
        private readonly Func<IPauseResumeController> _pauseResumeController;

        public EsLoggingHttpServiceDecorator(IHttpService httpService, 
            INetworkStatusMonitor networkStatusMonitor, 
            Func<IPauseResumeController> pauseResumeController, 
            IClientServerErrorEventStream clientServerErrorEventStream)
        {
            _httpService                = httpService;
            _networkStatusMonitor       = networkStatusMonitor;
            _pauseResumeController      = pauseResumeController;
            _clientServerErrorEventStream = clientServerErrorEventStream;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return TryWrapError(() =>
            {
                return _httpService.GetStringResponseAsync(request, cancellationToken);
            }, request);
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return TryWrapError(() =>
            {
                return _httpService.SendRequestAsync(request, cancellationToken);
            }, request);
        }

        /// <summary>
        /// Any exception that matches none of the catch clauses passes through without being logged
        /// or annotated.
        /// </summary>
        private async Task<T> TryWrapError<T>(Func<Task<T>> requestAction, HttpRequest request) where T : HttpResponse
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without returning to the
                // captured synchronization context.
                return await requestAction.Invoke().ConfigureAwait(false);
            }
            catch (ApiResponseExceptionWithErrorCode e)
            {
                LogRequestExceptions(e, request.Url, request.Content, _clientServerErrorEventStream.ServerFaultsTracking, e.ErrorCode);
                // A bare throw keeps the original stack trace, so outer decorators and callers see
                // the same exception that was annotated here.
                throw;
            }
            catch (Playtika.Http.Exceptions.NoResponseException e) //connection exceptions except for aborted connection
            when (!(e.InnerException is OperationCanceledException))
            {
                LogRequestExceptionByConnectionStatus(e, request.Url, request.Content, _clientServerErrorEventStream.ReconnectionTracking);
                throw;
            }
            catch (ApiCommunication.Exceptions.BadResponseException e)
            {
                LogRequestExceptionByConnectionStatus(e, request.Url, request.Content, _clientServerErrorEventStream.OtherEventTracking);
                throw;
            }
        }

        /// <summary>
        /// Sends "TypeName: Message", the RPC-style address, the extra data and the error code to
        /// the chosen stream callback, then stores the same four values in e.Data. The error code
        /// is 0 unless a caller passes one; only the server-fault path does. Each key can be added
        /// to e.Data once, because IDictionary.Add throws when the key is already present.
        /// </summary>
        private void LogRequestExceptions(Exception e, string url, RequestContent content, Action<string, string, string, long> eventStreamLogFunction, long errorCode = 0)
        {
            // The Uri constructor needs an absolute URL. If it throws here, that exception leaves
            // the catch block in place of the request's exception.
            string rpcAddress = new Uri(url).ToRpcStyleString();
            string additionalData = GetAdditionalData(content);
            
            eventStreamLogFunction.Invoke($"{e.GetType().Name}: {e.Message}", rpcAddress, additionalData, errorCode);
            
            e.Data.Add(RequestAnalyticsKeys.TypeInfo, $"{e.GetType().Name}: {e.Message}");
            e.Data.Add(RequestAnalyticsKeys.RpcAddress, rpcAddress);
            e.Data.Add(RequestAnalyticsKeys.AdditionalData, additionalData);
            e.Data.Add(RequestAnalyticsKeys.ErrorCode, errorCode);
        }

        private void LogRequestExceptionByConnectionStatus(Exception e, string url, RequestContent content, Action<string, string, string, long> eventStreamLogFunction, long errorCode = 0)
        {
            // While offline, neither the stream nor e.Data is touched. The exception is still
            // rethrown by the caller.
            if (_networkStatusMonitor.Status.IsConnected == false)
            {
                return;
            }

            LogRequestExceptions(e, url, content, eventStreamLogFunction, errorCode);
        }

        /// <summary>
        /// Builds the text in two optional parts, for example "Request:{body}" followed by
        /// "TimeFromResume:00:00:12.5", each ending with a newline. Any exception raised while
        /// building it is appended to the text instead of propagating, so the original request
        /// failure is what gets rethrown.
        /// </summary>
        private string GetAdditionalData(RequestContent content)
        {
            string additionalData = string.Empty;
            try
            {
                if (content != null)
                {
                    // GetEncoding throws for a null or unknown charset name, and the catch below
                    // records that exception.
                    var encoding = Encoding.GetEncoding(content.Charset);
                    additionalData += $"Request:{encoding.GetString(content.Content)} {Environment.NewLine}";
                }

                // DateTime.MinValue means no reload has been recorded, so the time part is left
                // out. The factory is invoked twice, once for the check and once for the value.
                if (_pauseResumeController.Invoke().LastTimeGameReloaded != DateTime.MinValue)
                {
                    additionalData += $"TimeFromResume:{DateTime.Now - _pauseResumeController.Invoke().LastTimeGameReloaded} {Environment.NewLine}";
                }

            }
            catch (Exception e)
            {
                additionalData += $"Error while getting additional data: {e}";
            }

            return additionalData;
        }

        /// <summary>
        /// Disposing this decorator disposes the wrapped service with it.
        /// </summary>
        public void Dispose()
        {
            _httpService.Dispose();
        }
    }
}
