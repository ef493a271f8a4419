/*
 * Wraps a DefaultApiLogger and forwards each callback to it. The exception is OnExecuted and
 * OnProcessed, which do not pass on responses whose request URL contains an entry of the ignore
 * list. Every executed response is still handed to HttpResponseHolder first, whether it is ignored
 * or not.
 */
using System.Linq;
using ApiCommunication.Exceptions;
using ApiCommunication.Logger;
using ApiCommunication.Network;
using Core.Http;

namespace Slots.Common.Utils.Http
{
    public class LantavexApiLogger : IApiLogger
    {
        private readonly IApiLogger _apiLoggerImplementation = new DefaultApiLogger();
        /// <summary>
        /// Entries are matched as case-sensitive substrings of the request URL, so
        /// ".../getAssetsBatchURL.php?id=1" is skipped.
        /// </summary>
        private readonly string[] _ignoreList = new[]
        {
            "getAssetsBatchURL.php"
        };
        
        public void OnStart(RpcAddress rpcAddress, object request)
        {
            this._apiLoggerImplementation.OnStart(rpcAddress, request);
        }

        public void OnExecuted(HttpResponse<string> response)
        {
            // The response is held before the ignore check, so the last-response record also
            // includes ignored requests.
            HttpResponseHolder.HoldResponse(response);

            // A null or empty URL never matches, so such responses are always forwarded.
            if (!string.IsNullOrEmpty(response.Request.Url) && _ignoreList.Any(s => response.Request.Url.Contains(s)))
            {
                return;
            }

            this._apiLoggerImplementation.OnExecuted(response);
        }

        public void OnProcessed<T>(RpcAddress rpcAddress, object request, HttpResponse<string> response, UniformResponse<T> apiResponse)
        {
            if (!string.IsNullOrEmpty(response.Request.Url) && _ignoreList.Any(s => response.Request.Url.Contains(s)))
            {
                return;
            }

            this._apiLoggerImplementation.OnProcessed(rpcAddress, request, response, apiResponse);
        }

        public void OnInvalidResponse(RpcAddress rpcAddress, object request, HttpResponse<string> response, InvalidResponseException ex)
        {
            this._apiLoggerImplementation.OnInvalidResponse(rpcAddress, request, response, ex);
        }
    }
}
