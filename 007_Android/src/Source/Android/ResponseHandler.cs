/*
 * Bridges the SDK's Java response-handler interface to .NET, forwarding each response Bundle to a
 * delegate or a TaskCompletionSource.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Com.Telrania.Pras.Sdk;
using Java.Lang;

namespace Pras
{
    class ResponseHandler : Java.Lang.Object, PrasSDK.IResponseHandler
    {
        readonly Action<Bundle> _callback;

        public ResponseHandler(Action<Bundle> callback)
        {
            _callback = callback;
        }

        public ResponseHandler(TaskCompletionSource<Bundle> tcs)
        {
            // TrySetResult lets only the first response complete the task; later ones are ignored
            // rather than throwing.
            _callback = bundle => tcs.TrySetResult(bundle);
        }

        public void OnResponse(Bundle bundle)
        {
            _callback(bundle);
        }
    }
}
