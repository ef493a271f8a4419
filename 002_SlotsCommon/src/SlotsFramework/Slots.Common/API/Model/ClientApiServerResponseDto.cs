/*
 * Generic response envelope: a typed result plus the numeric code and resultCode.
 */
namespace Slots.Common.API.Model
{
    public class ClientApiServerResponseDto<T>
    {
        public T result;
        public long code;
        public long resultCode;
    }
}
