/*
 * Rewraps an ApiResponseException as its own type, keeping its message and passing 1 to the base.
 */
using ApiCommunication.Exceptions;

namespace Slots.Common.NetworkV2
{
    public class UserIsNotRegisteredException : ApiResponseException
    {
        public UserIsNotRegisteredException(ApiResponseException ex) : base(ex.Message, 1)
        {
        }
    }
}
