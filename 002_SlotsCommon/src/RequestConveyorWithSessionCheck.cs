/*
 * Blocks both request paths while the session validation controller reports the session as
 * invalid, and otherwise passes calls unchanged to the analytics conveyor. Neither method is
 * async, so the RequestAbortedException from CheckSession is thrown directly at the call site, not
 * inside the returned task, and no request is started.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.Session;
using XLog;

namespace Slots.Common.API.RequestConveyor
{
    public class RequestConveyorWithSessionCheck : IRequestConveyorWithSessionCheck
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(RequestConveyorWithSessionCheck));

        private readonly IRequestConveyorWithAnalytics _requestConveyorWithAnalytics;
        private readonly ISessionValidationController _sessionValidationController;

        public RequestConveyorWithSessionCheck(
            IRequestConveyorWithAnalytics requestConveyorWithAnalytics,
            ISessionValidationController sessionValidationController)
        {
            _requestConveyorWithAnalytics = requestConveyorWithAnalytics;
            _sessionValidationController = sessionValidationController;
        }

        public Task<T> MakeRequestAsync<T>(
            RpcAddress rpcAddress,
            Func<object> requestDtoFactory,
            Func<object, string> createQuery = null,
            string mediaType = "application/x-www-form-urlencoded") where T : class
        {
            // The check runs before the request is created; after a failed check nothing is sent
            // and no analytics are reported.
            CheckSession(rpcAddress.ToString());
            return _requestConveyorWithAnalytics.MakeRequestAsync<T>(rpcAddress, requestDtoFactory, createQuery, mediaType);
        }

        public Task<T> MakeRequestWithWrapExceptionAsync<T>(
            RpcAddress rpcAddress,
            Func<object> requestDtoFactory,
            Func<object, string> createQuery = null,
            string mediaType = "application/x-www-form-urlencoded") where T : class
        {
            CheckSession(rpcAddress.ToString());
            return _requestConveyorWithAnalytics.MakeRequestWithWrapExceptionAsync<T>(rpcAddress, requestDtoFactory, createQuery, mediaType);
        }

        /// <summary>
        /// Throws RequestAbortedException carrying the controller's SessionErrorCode and a message
        /// naming the endpoint, and logs that message first.
        /// </summary>
        private void CheckSession(string endpoint)
        {
            if (!_sessionValidationController.IsSessionValid)
            {
                var errorMessage = $"Client prevention of sending request with expired session. Endpoint: {endpoint}";
                Logger.Error(errorMessage);
                throw new Slots.Common.Exceptions.RequestAbortedException(_sessionValidationController.SessionErrorCode, errorMessage);
            }
        }
    }
}
