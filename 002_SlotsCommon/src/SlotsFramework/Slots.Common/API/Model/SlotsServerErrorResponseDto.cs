/*
 * Error response that adds an optional numeric code to the service message.
 */
namespace Slots.Common.API.Model
{
    public class SlotsServerErrorResponseDto : ServerResponseBase
    {
        public long? code;
    }
}
