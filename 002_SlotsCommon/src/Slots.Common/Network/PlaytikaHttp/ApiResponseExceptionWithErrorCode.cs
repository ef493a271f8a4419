/*
 * Carries the numeric error code and incident id read from a failed HTTP response, alongside the
 * response and message kept by the base ApiResponseException.
 */
using Playtika.Http.Response;
using Psf.Api.Exceptions;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class ApiResponseExceptionWithErrorCode : ApiResponseException
    {
        public long ErrorCode { get; }
        public string IncidentId { get; }

        public ApiResponseExceptionWithErrorCode(HttpResponse response, string message, long errorCode,
            string incidentId)
            : base(response, message)
        {
            ErrorCode = errorCode;
            IncidentId = incidentId;
        }
    }
}
