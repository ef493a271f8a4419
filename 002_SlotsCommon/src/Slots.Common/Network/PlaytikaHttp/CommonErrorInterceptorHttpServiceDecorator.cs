/*
 * Wraps another IHttpService and checks every response it returns. Responses with a 2xx status
 * pass straight through. For other statuses, both public methods go through a generic wrapper that
 * gets the body as a string and hands it to CheckErrors. Bodies for 401 and 413 are deserialized
 * through the injected IDtoFormatter, and their codes and ids go into an
 * ApiResponseExceptionWithErrorCode. A body that can't be parsed, or that has no code, becomes a
 * BadResponseException instead. Statuses that CheckErrors does not handle come back to the caller
 * unchanged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Playtika.Http;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Playtika.Serialization;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class CommonErrorInterceptorHttpServiceDecorator : IHttpService
    {
        private readonly IHttpService _httpService;
        private readonly IDtoFormatter _dtoFormatter;

        public CommonErrorInterceptorHttpServiceDecorator(IHttpService httpService, IDtoFormatter dtoFormatter)
        {
            _httpService = httpService;
            _dtoFormatter = dtoFormatter;
        }

        public Task<HttpResponseWithStringContent> GetStringResponseAsync(HttpRequest request,
            CancellationToken cancellationToken)
        {
            return TryWrapStringError(() => _httpService.GetStringResponseAsync(request, cancellationToken));
        }

        public Task<HttpContentResponse> SendRequestAsync(HttpRequest request, CancellationToken cancellationToken)
        {
            return TryWrapContentError(() => _httpService.SendRequestAsync(request, cancellationToken));
        }

        private async Task<T> TryWrapContentError<T>(Func<Task<T>> requestAction) where T : HttpContentResponse
        {
            T result = await requestAction.Invoke().ConfigureAwait(false);
            // Any status from 200 to 299 inclusive counts as success and returns without touching
            // the body.
            if (result.StatusCode >= 200 && result.StatusCode <= 299)
                return result;

            // The body is read only on this error path, because CheckErrors needs it as text.
            string content = await result.ReadContentAsStringAsync();
            CheckErrors(content, result);
            return result;
        }

        private async Task<T> TryWrapStringError<T>(Func<Task<T>> requestAction) where T : HttpResponseWithStringContent
        {
            T result = await requestAction.Invoke().ConfigureAwait(false);
            if (result.StatusCode >= 200 && result.StatusCode <= 299)
                return result;

            // This response type already holds the body as a string, so no extra read is needed.
            CheckErrors(result.Content, result);
            return result;
        }

        /// <summary>
        /// Throws for 401, 412, 413 and 404 and returns normally for every other status, so the
        /// wrapper hands such responses back to the caller.
        /// </summary>
        private void CheckErrors(string content, HttpResponse result)
        {
            switch (result.StatusCode)
            {
                case 401:
                {
                    // Example: a 401 body parsed to ResultCode 1001 and IncidentId "abc" gives the
                    // message "Status code: 401. Error code: 1001. Ticket: abc", then a newline,
                    // then the Result text.
                    var error = DeserializeError(content);
                    throw new ApiResponseExceptionWithErrorCode(result,
                        AggregateMessage(error.Result, result.StatusCode, error.ResultCode, error.IncidentId),
                        error.ResultCode, error.IncidentId);
                }

                // A 412 needs no body: the exception carries an empty message, error code 0 and an
                // empty incident id.
                case 412: throw new ApiResponseExceptionWithErrorCode(result, string.Empty, default, string.Empty);
                case 413:
                {
                    var wafError = DeserializeWaf(content);
                    throw new ApiResponseExceptionWithErrorCode(result,
                        AggregateMessage(wafError.Error_Desc, result.StatusCode, wafError.code, wafError.SupportId),
                        wafError.code, wafError.SupportId);
                }
                // A 404 is reported as a BadResponseException, with the raw body placed after the
                // status line and error code 0.
                case 404: throw new BadResponseException(AggregateMessage(content, result.StatusCode, default, ""));
            }
        }

        private string AggregateMessage(string initialMessage, int statusCode, long errorCode, string incidentId)
        {
            return $"Status code: {statusCode}. Error code: {errorCode}. Ticket: {incidentId}{Environment.NewLine}{initialMessage}";
        }
        
        private ResponseWithErrorCode DeserializeError(string content)
        {
            ResponseWithErrorCode errorResponse;
            try
            {
                errorResponse = _dtoFormatter.Deserialize<ResponseWithErrorCode>(content);
            }
            catch (Exception)
            {
                throw new BadResponseException(content);
            }

            // A body that parses but leaves ResultCode at 0 is treated like content that can't be
            // parsed.
            if (errorResponse.ResultCode == default)
                throw new BadResponseException(content);

            return errorResponse;
        }

        private WafErrorDto DeserializeWaf(string content)
        {
            WafErrorDto errorResponse;
            try
            {
                errorResponse = _dtoFormatter.Deserialize<WafErrorDto>(content);
            }
            catch (Exception)
            {
                throw new BadResponseException(content);
            }

            // Same rule as for 401 bodies: a code of 0 means the body is unusable.
            if (errorResponse.code == default)
                throw new BadResponseException(content);

            return errorResponse;
        }
        
        /// <summary>
        /// Disposing the decorator also disposes the wrapped service, so the wrapped service must
        /// not be shared with owners that outlive it.
        /// </summary>
        public void Dispose()
        {
            _httpService.Dispose();
        }
    }
}
