/*
 * Sends a request to an RpcAddress and returns the result as a reference type T. The request body
 * comes from a factory delegate.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace Slots.Common.API.RequestConveyor
{
    public interface IRequestConveyorWithAnalytics
    {
        /// <summary>
        /// createQuery is optional and may stay null. contentType defaults to form-urlencoded
        /// unless the caller passes another value.
        /// </summary>
        Task<T> MakeRequestAsync<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory,
            Func<object, string> createQuery = null, string contentType = "application/x-www-form-urlencoded")
            where T : class;

        [Obsolete("Hack only for former AMF APIs. Do not use in other APIs.")]
        Task<T> MakeRequestWithWrapExceptionAsync<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory,
            Func<object, string> createQuery = null, string contentType = "application/x-www-form-urlencoded")
            where T : class;
    }
}
