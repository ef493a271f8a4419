/*
 * Tracks one queued API call: its request, address, resolved URI, a process-wide sequence number
 * and the time it was enqueued. It exposes a pending task that the sender later completes with a
 * result or fails with an exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Network
{
    public class ApiNetRequestContext
    {
        private static int InstanceCounter;

        public ApiRequest Request { get; set; }

        public RpcAddress RpcAddress { get; set; }

        public string Uri { get; set; }
        public int RequestNumber { get; private set; }

        public DateTime EnqueueTime { get; private set; }

        private readonly TaskCompletionSource<object> _taskSource;

        public Task<object> Task
        {
            get { return _taskSource.Task; }
        }

        public ApiNetRequestContext(ApiRequest request, RpcAddress rpcAddress, string uri)
        {
            EnqueueTime = DateTime.Now;
            // Interlocked keeps numbers unique across threads, and RequestManager uses this number
            // to pick this call's reply out of a batched response.
            RequestNumber = Interlocked.Increment(ref InstanceCounter);

            _taskSource = new TaskCompletionSource<object>();

            Request = request;
            RpcAddress = rpcAddress;
            Uri = uri;
        }

        /// <summary>
        /// TaskCompletionSource throws if its task has already finished, so each context takes
        /// exactly one Complete or Fail.
        /// </summary>
        public void Complete(object get)
        {
            _taskSource.SetResult(get);
        }

        public void Fail(Exception exception)
        {
            _taskSource.SetException(exception);
        }

        public override string ToString()
        {
            return string.Format("ApiNetRequestContext #{1} - {0}", RpcAddress, RequestNumber);
        }
    }
}
