using System;
using System.Threading.Tasks;
using Android.OS;
using Com.Telrania.Pras.Sdk;
using Java.Lang;

namespace Pras
{
    class CreateHandler : Java.Lang.Object, PrasSDK.ICreateHandler
    {
        readonly Action<Error, IPrasSDK> _callback;

        public CreateHandler(TaskCompletionSource<IPrasSDK> tsc)
        {
            _callback = (error, sdk) =>
            {
                if (error == null && sdk != null)
                {
                    tsc.TrySetResult(sdk);
                }
                else
                {
                    tsc.TrySetException(
                        new SdkNotCreatedException(
                            error != null
                                ? error.Message
                                : "SDK not created: Config loading error"));
                }
            };
        }

        public void OnCreate(Error error, IPrasSDK sdk)
        {
            _callback(error, sdk);
        }
    }

    /// <summary>
    /// Exception thrown when the PRAS SDK fails to create an SDK instance
    /// </summary>
    public class SdkNotCreatedException : System.Exception
    {
        /// <summary>
        /// Exception thrown when the PRAS SDK fails to create an SDK instance
        /// </summary>
        public SdkNotCreatedException()
        {
        }

        /// <summary>
        /// Exception thrown when the PRAS SDK fails to create an SDK instance
        /// </summary>
        /// <param name="message">The message that describes the error</param>
        public SdkNotCreatedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Exception thrown when the PRAS SDK fails to create an SDK instance
        /// </summary>
        /// <param name="message">The message that describes the error</param>
        /// <param name="innerException">The exception that is the cause of the current exception, 
        /// or a null reference if no inner exception is specified.</param>
        public SdkNotCreatedException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
