/*
 * Batches API calls. MakeRequestAsync resolves the URI, wraps the request in a context and
 * enqueues it, returning a task that stays pending. Nothing is sent until ForceMakeRequests takes
 * the whole queue, provided the HTTP processor is free, and runs Send on the thread pool. Send
 * groups contexts by URI, serializes each group into one POST and deserializes the reply. It then
 * completes or fails each context by its RequestNumber, which resumes the awaiting callers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Slots.Common.Exceptions;
using Slots.Common.Network.Amf;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Network.ApiResponses;
using XLog;

namespace Slots.Common.Network
{
    public class RequestManager
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(RequestManager).Name);

        private readonly IDtoFormatter _dtoFormatter;

        private readonly IUriResolver _uriResolver;

        private readonly IHttpRequestProcessor _requestPool; 

        /// <summary>
        /// Null both before the first enqueue and after ForceMakeRequests takes the batch; it is
        /// created lazily under _queueLock.
        /// </summary>
        private Queue<ApiNetRequestContext> _queue;

        private readonly object _queueLock = new object();

        public RequestManager(IDtoFormatter dtoFormatter,
            IUriResolver uriResolver,
            IHttpRequestProcessor requestPool)
        {
            _dtoFormatter = dtoFormatter;
            _uriResolver = uriResolver;
            _requestPool = requestPool;
        }

        /// <summary>
        /// Failures are reported to analytics and rethrown. These include a cast failure when the
        /// result is not a TResult.
        /// </summary>
        public async Task<TResult> MakeRequestAsync<TResult>(ApiRequest request, RpcAddress rpcAddress)
        {
            try
            {
                var result = await MakeRequestInternal(request, rpcAddress);
                return (TResult)result;
            }
            catch (Exception ex)
            {
                Type resultType = typeof(TResult);
                var serializedRequest = string.Empty;
                // A request that cannot be serialized is reported with an empty string, so
                // reporting never replaces the original exception.
                try
                {
                    serializedRequest = JsonConvert.SerializeObject(request);
                }
                catch
                {
                }
                try
                {
                    var message = string.Format("MakeRequestAsync<TResult> Error: {0}\n" +
                                                "StaskTrace:{1}\n" +
                                                "Request:{2}\n" +
                                                "RpcAddress:{3}\n" +
                                                "Type:{4}",
                        ex.Message,
                        ex.StackTrace, serializedRequest,
                        rpcAddress,
                        resultType);
                    Analytics.Analytics.Instance.ServerReturnedError(message);
                }
                catch 
                {
                }
                // A bare throw keeps the original stack trace for ApiServiceBase's handlers.
                throw;
            }
        }

        private Task<object> MakeRequestInternal(ApiRequest request, RpcAddress rpcAddress)
        {
            string uri = _uriResolver.ResolveRpcAddress(rpcAddress);

            if (Log.IsTraceEnabled)
            {
                Log.Trace(string.Format("API request to [{0}]{1}{2}",
                    rpcAddress.RpcMethod,
                    Environment.NewLine,
                    Helpers.ObjectDumper.Dump(request)));
            }

            else
            {
                Log.Info("API request to [" + rpcAddress.RpcMethod + "]");
            }

            ApiNetRequestContext netRequestContext = new ApiNetRequestContext(request, rpcAddress, uri);

            // The lock guards against ForceMakeRequests swapping the queue out at the same moment.
            lock (_queueLock)
            {
                if (_queue == null)
                {
                    _queue = new Queue<ApiNetRequestContext>(2);
                }

                _queue.Enqueue(netRequestContext);
            }

            // This task finishes only after some later ForceMakeRequests sends the batch holding
            // this context.
            return netRequestContext.Task;
        }

        private async Task Send(IEnumerable<ApiNetRequestContext> queue)
        {
            // Contexts with URIs A, B and A produce two POSTs: one to A carrying two requests and
            // one to B carrying a single request.
            var groups = queue.GroupBy(x => x.Uri);

            foreach (var requestGroup in groups)
            {
                try
                {
                    var data = _dtoFormatter.SerializeGroup(requestGroup);

                    var responseStream = await _requestPool.ExecutePost(data, requestGroup.Key).ConfigureAwait(false);

                    IDeserializedResponse deserialized;
                    using (Helpers.StopwatchHelper.Profile("Deserialization ..."))
                    {
                        // The group size tells the formatter how many replies to read from the one
                        // stream.
                        deserialized = _dtoFormatter.DeserializeGroup(responseStream, requestGroup.Count());
                    }

                    // A failure while handling one reply fails only that context; its siblings in
                    // the group still complete.
                    foreach (ApiNetRequestContext request in requestGroup)
                    {
                        try
                        {
                            var result = ProcessSingleRequest(deserialized, request);
                            request.Complete(result);
                        }
                        catch (Exception e)
                        {
                            request.Fail(e);
                        }
                    }
                }
                catch (Exception ex)
                {
                    foreach (ApiNetRequestContext request in requestGroup)
                    {
                        request.Fail(ex);
                    }
                }
            }
        }

        /// <summary>
        /// The Conditional attribute removes calls unless DEV_BUILD is defined. The method logs the
        /// group's ids, its method names after the first dot (so "Lobby.GetInfo" gives "GetInfo")
        /// with any fault message, and the time since the earliest enqueue.
        /// </summary>
        [Conditional("DEV_BUILD")]
        private void OutputToLog(IGrouping<string, ApiNetRequestContext> requestGroup)
        {
            Func<ApiNetRequestContext, string> rpcMethodWithExceptionFormatter = ctx =>
            {
                var rpcMethod = ctx.RpcAddress.RpcMethod.Substring(ctx.RpcAddress.RpcMethod.IndexOf(".") + 1);
                if (ctx.Task.Exception != null)
                {
                    rpcMethod += string.Format("[ERR: {0}]", ctx.Task.Exception.InnerException.Message);
                }
                return rpcMethod;
            };

            string ids = string.Join(", ", requestGroup.Select(x => string.Format("{0}", x.RequestNumber)));

            // With the s\.ff format, 2350 ms prints as "2.35"; the seconds field rolls over past
            // 59.
            string time = (DateTime.Now - requestGroup.Select(x => x.EnqueueTime).Min()).ToString(@"s\.ff");

            string methods = string.Join(",", requestGroup.Select(rpcMethodWithExceptionFormatter));

            Log.Error(string.Format("RequestManager.Send error: #{0}: {1} ({2}s)",
                ids, methods, time));
        }

        /// <summary>
        /// Finds this context's reply by RequestNumber and logs it with a duration measured from
        /// enqueue, which includes time spent waiting in the queue. Only successful durations go to
        /// analytics.
        /// </summary>
        private static object ProcessSingleRequest(IDeserializedResponse deserializedResponse,
            ApiNetRequestContext request)
        {
            ClientResponse response = deserializedResponse.Get(request.RequestNumber);

            TimeSpan time = DateTime.Now - request.EnqueueTime;

            if (response.IsError)
            {
                Log.Error(string.Format("API response from [{0}]. FAIL in {1}ms {2}{3}",
                    request.RpcAddress.RpcMethod,
                    time.TotalMilliseconds,
                    Environment.NewLine,
                    Helpers.ObjectDumper.Dump(response)));
            }
            else
            {
                Analytics.Analytics.Instance.LogServerResponseTime(time);

                if (Log.IsTraceEnabled)
                {
                    Log.Trace(string.Format("API response from [{0}]. OK in {1}ms {2}{3}",
                        request.RpcAddress.RpcMethod,
                        time.TotalMilliseconds,
                        Environment.NewLine,
                        Helpers.ObjectDumper.Dump(response)));
                }
                else
                {
                    Log.Info(string.Format("API response from [{0}]. OK in {1}ms",
                        request.RpcAddress.RpcMethod,
                        time.TotalMilliseconds));
                }
            }

            if (response.IsError)
            {
                // Error replies become ApiRequestException, which ApiServiceBase then maps to
                // typed exceptions.
                throw new ApiRequestException(response.service);
            }
            else
            {
                // Results deriving from BaseResponse get the reply's errorCode copied onto them,
                // even on success.
                TrySetErrorCode(response.result, response.ErrorCode);
            }

            return response.result;
        }

        private static void TrySetErrorCode(object result, long errorCode)
        {
            var baseResponse = result as BaseResponse;

            if (baseResponse != null)
            {
                baseResponse.errorCode = errorCode;
            }
        }

        /// <summary>
        /// The null check outside the lock skips the busy flag when nothing is queued. TrySetBusy
        /// then claims the processor, and the swap under the lock hands the whole queue to one
        /// sender while new calls start a fresh queue.
        /// </summary>
        public void ForceMakeRequests()
        {
            if (_queue != null && _requestPool.TrySetBusy())
            {
                Queue<ApiNetRequestContext> copy;
                lock (_queueLock)
                {
                    copy = _queue;
                    _queue = null;
                }

                if (copy != null)
                {
                    // The send runs without being awaited; Send routes its failures into the
                    // contexts' tasks.
                    Task.Run(() => Send(copy));
                }
            }
        }
    }
}
