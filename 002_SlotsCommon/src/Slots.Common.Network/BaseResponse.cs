/*
 * Base type for network responses, carrying only a numeric error code.
 */
namespace Slots.Common.Network
{
    public class BaseResponse
    {
        public long errorCode { get; set; }
    }
}
