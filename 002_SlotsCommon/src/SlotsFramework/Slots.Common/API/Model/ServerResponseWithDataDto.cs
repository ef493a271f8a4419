/*
 * Server response whose payload arrives in the data field.
 */
namespace Slots.Common.API.Model
{
    public class ServerResponseWithDataDto<T> : ServerResponseBase
    {
        public T data;
    }
}
