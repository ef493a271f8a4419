/*
 * Base response holding a long error code.
 */
namespace Slots.Common.API.Model.UserService
{
    public class BaseResponse
    {
        public long errorCode { get; set; }
    }
}
